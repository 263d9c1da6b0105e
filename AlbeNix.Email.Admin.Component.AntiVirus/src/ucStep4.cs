/*
 * Final page of a step-by-step wizard that edits the name and description of the IGenericAction
 * held in ItemDataList.Object and then saves the whole item. Init copies the item's name and
 * description into the text boxes and passes titles, images, step numbers and button states back
 * through out parameters. ValidateData writes the text back into the item and, outside properties
 * mode, rejects a blank name or one that already exists in the current Folder. GetNextStep saves
 * the item with AddGenericAction, so ValidateData must have run first for the edits to reach the
 * save. Each member catches its exceptions and shows them in frmException instead of rethrowing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Step 4
	/// </summary>
	public class ucStep4 : ucBaseWizard
	{
		/// <summary>
		/// Holds the name label, name box, separator, description label and description box, all
		/// docked to the top in a vertical stack.
		/// </summary>
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Editors.WinTextBox txtCategoryDesc;
		private System.Windows.Forms.Label lblCategoryDesc;
		private Xceed.Editors.WinTextBox txtCategoryName;
		private System.Windows.Forms.Label lblCateogryName;
		/// <summary>
		/// Kept hidden; Init uses only its Image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;

		private System.ComponentModel.Container components;

		/// <summary>
		/// Constructor
		/// </summary>
		public ucStep4()
		{
			try
			{
                // Must run first, because the lines below use the controls it creates.
                InitializeComponent();

                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
                // Restores the size that Dispose saves with SaveControlSize.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // Replaces the placeholder keys set by the designer with text from the resources.
                lblCateogryName.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP3_LBLCATEGORYNAME");
                lblCategoryDesc.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP3_LBLCATEGORYDESC");
			}
			catch (System.Exception exc)
			{
				// The error is shown and not rethrown, so the control is still created even if
				// setup fails.
				frmException FE = new frmException(exc);
				FE.ShowDialog();
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			try
			{
                if (disposing)
                {
                    // Saves the size only on the disposing path, before the child components are
                    // disposed.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose( disposing );
			}
			catch (System.Exception exc)
			{
				frmException FE = new frmException(exc);
				FE.ShowDialog();
			}
		}

		#region Base Member Overrides


		/// <summary>
		/// Initialize step
		/// </summary>
		/// <param name="Title">Wizard title</param>
		/// <param name="TitleDesc">Wizard title desc</param>
		/// <param name="InformationText">Information text to the right</param>
		/// <param name="WizardImage">Wizard image</param>
		/// <param name="PropertiesImage">Image when used in properites tab</param>
		/// <param name="StepIndex">Index of step, 0 is first, etc</param>
		/// <param name="StepCount">Number of steps</param>
		/// <param name="EnableBack">Enable back button?</param>
		/// <param name="EnableNext">Enable next button?</param>
		public override void Init(out System.String Title, out System.String TitleDesc, out System.String InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out System.Int32 StepIndex, out System.Int32 StepCount, out System.Boolean EnableBack, out System.Boolean EnableNext)
		{
			// read info and set display data
			StepIndex	= 4;
			StepCount	= 4;

			// In properties mode the title and the description use the same tab string.
			if (PropertiesMode)
			{
				Title		= QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc	= QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_TABDESC");
			}
			else
			{
				Title		= QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP3_TITLE");
				TitleDesc	= QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP3_TITLEDESC");
			}

			InformationText = "";

			WizardImage		= this.picCaption.Image;
			PropertiesImage	= this.picCaption.Image;

			EnableBack	= true;
			EnableNext	= true;

			// All out parameters are assigned before this try, so the caller still gets them if
			// loading the item fails.
			try
			{
				// If Object is not an IGenericAction, the as cast gives null and the
				// NullReferenceException is caught below.
				txtCategoryName.Text = (this.ItemDataList.Object as IGenericAction).Name;
				txtCategoryDesc.Text = (this.ItemDataList.Object as IGenericAction).Description;

				txtCategoryName.Focus();

				// Hiding these controls lets the top-docked description move up into their space.
				if (PropertiesMode)
				{
					this.lblCateogryName.Visible = false;
					this.txtCategoryName.Visible = false;
					this.panelSep1.Visible = false;
				}
			}
			catch (System.Exception exc)
			{
				frmException FE = new frmException(exc);
				FE.ShowDialog();
			}
		}


		/// <summary>
		/// Validate Data
		/// </summary>
		/// <param name="ShowMessages">Show Messages?</param>
		/// <returns></returns>
		public override System.Boolean ValidateData(System.Boolean ShowMessages)
		{
			// The item gets the text before any check runs, so it keeps even a rejected name.
			try
			{
				(this.ItemDataList.Object as IGenericAction).Name			= txtCategoryName.Text;
				(this.ItemDataList.Object as IGenericAction).Description	= txtCategoryDesc.Text;

				// Properties mode skips both the blank check and the duplicate check.
				if (PropertiesMode == false)
				{
					// validation
					if (txtCategoryName.Text.Trim().Length == 0)
					{
						// With ShowMessages false the step still fails and takes focus, but shows
						// no message. A name of "   " trims to length 0 and is rejected.
						if (ShowMessages == true)
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP3_VALIDATION_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						txtCategoryName.Focus();
						return false;
					}
					else
					{
                        // The duplicate check uses the untrimmed name within Folder.Id and opens a
                        // new table object for each call.
                        using (TableGenericAction tmpGenericAction = new AlbeNix.Email.Data.Common.TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            if (tmpGenericAction.GenericActionExists(Folder.Id, txtCategoryName.Text) == true)
                            {
                                if (ShowMessages == true)
                                    System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP3_VALIDATION_ITEMEXISTS", txtCategoryName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtCategoryName.Focus();
                                return false;
                            }
                        }
					}
				}
			}
			catch (System.Exception exc)
			{
				frmException FE = new frmException(exc);
				FE.ShowDialog();
				// Any exception during validation counts as failed validation.
				return false;
			}

			return true;
		}


		/// <summary>
		/// Get prev step
		/// </summary>
		/// <returns></returns>
		public override Common.ucBaseWizard GetPrevStep()
		{
			try
			{
				// Returns a new step each time, so the previous page is built again from scratch.
				return new ucStep3();
			}
			catch (System.Exception exc)
			{
				frmException FE = new frmException(exc);
				FE.ShowDialog();
			}

            return null;
		}


		/// <summary>
		/// Get next step, if this is the last step return null
		/// </summary>
		/// <returns></returns>
		public override Common.ucBaseWizard GetNextStep()
		{
			// save to database
			try
			{
                // The progress form is disposed when the save ends, whether or not the save
                // succeeds.
                using (ProgressForm PF = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (AlbeNix.Email.Data.Common.TableGenericAction tmpGenericAction = new AlbeNix.Email.Data.Common.TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // Unlike Init, this is a direct cast, so a wrong type throws
                        // InvalidCastException, which is caught below.
                        IGenericAction Item = (IGenericAction)this.ItemDataList.Object;

                        // Every value comes from the item, which holds data set by earlier steps
                        // and by ValidateData, not from the text boxes.
                        tmpGenericAction.AddGenericAction(Installation.User, Folder, Item.Name, Item.Description, Item.Type, Item.PrimaryAction, Item.PrimaryActionData, Item.SecActionAddHeader, Item.SecActionHeader, Item.SecActionAddTag, Item.SecActionTag, Item.SecActionSetSCL, Item.SecActionSCL, Item.SecActionBlacklistIP, Item.SecActionBlacklistCountry, Item.SecActionBlacklistEmail, Item.SecActionBlacklistDomain, Item.SecActionWhitelistIP, Item.SecActionWhitelistCountry, Item.SecActionWhitelistEmail, Item.SecActionWhitelistDomain, Item.Notification);
                    }
                }
			}
			catch (System.Exception exc)
			{
				frmException FE = new frmException(exc);
				FE.ShowDialog();
			}

			// Returns null even after a failed save; the only sign of the failure is the exception
			// dialog.
			return null;
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: the name is limited to 100 characters, and the description is multiline
		/// with a 200-character limit.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep4));
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtCategoryDesc = new Xceed.Editors.WinTextBox();
			this.lblCategoryDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtCategoryName = new Xceed.Editors.WinTextBox();
			this.lblCateogryName = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCategoryDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.txtCategoryDesc);
			this.winPanel1.Controls.Add(this.lblCategoryDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtCategoryName);
			this.winPanel1.Controls.Add(this.lblCateogryName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 132);
			this.winPanel1.TabIndex = 29;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtCategoryDesc
			// 
			this.txtCategoryDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCategoryDesc.DropDownButton = null;
			this.txtCategoryDesc.Location = new System.Drawing.Point(0, 56);
			this.txtCategoryDesc.Name = "txtCategoryDesc";
			this.txtCategoryDesc.Size = new System.Drawing.Size(492, 52);
			this.txtCategoryDesc.TabIndex = 24;
			((System.Windows.Forms.TextBox)(this.txtCategoryDesc.TextBoxArea)).AcceptsReturn = true;
			((System.Windows.Forms.TextBoxBase)(this.txtCategoryDesc.TextBoxArea)).MaxLength = 200;
			((System.Windows.Forms.TextBoxBase)(this.txtCategoryDesc.TextBoxArea)).Multiline = true;
			this.txtCategoryDesc.TextBoxArea.Name = "";
			((System.Windows.Forms.TextBox)(this.txtCategoryDesc.TextBoxArea)).ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCategoryDesc.TextBoxArea.SelectOnFocus = true;
			this.txtCategoryDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblCategoryDesc
			// 
			this.lblCategoryDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCategoryDesc.Location = new System.Drawing.Point(0, 40);
			this.lblCategoryDesc.Name = "lblCategoryDesc";
			this.lblCategoryDesc.Size = new System.Drawing.Size(492, 16);
			this.lblCategoryDesc.TabIndex = 23;
			this.lblCategoryDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtCategoryName
			// 
			this.txtCategoryName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCategoryName.DropDownButton = null;
			this.txtCategoryName.Location = new System.Drawing.Point(0, 16);
			this.txtCategoryName.Name = "txtCategoryName";
			this.txtCategoryName.Size = new System.Drawing.Size(492, 20);
			this.txtCategoryName.TabIndex = 20;
			((System.Windows.Forms.TextBoxBase)(this.txtCategoryName.TextBoxArea)).MaxLength = 100;
			this.txtCategoryName.TextBoxArea.Name = "";
			this.txtCategoryName.TextBoxArea.SelectOnFocus = true;
			this.txtCategoryName.TextBoxArea.TabIndex = 0;
			// 
			// lblCateogryName
			// 
			this.lblCateogryName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCateogryName.Location = new System.Drawing.Point(0, 0);
			this.lblCateogryName.Name = "lblCateogryName";
			this.lblCateogryName.Size = new System.Drawing.Size(492, 16);
			this.lblCateogryName.TabIndex = 19;
			this.lblCateogryName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(3, 147);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 30;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep4
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep4";
			this.Size = new System.Drawing.Size(492, 196);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtCategoryDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategoryName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
