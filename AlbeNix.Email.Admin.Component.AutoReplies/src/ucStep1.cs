/*
 * Lets the user choose the filter that an auto-reply uses, as step 1 of the same wizard, and saves
 * an existing auto-reply when used as a property page. Init makes sure ItemDataList.Object holds
 * an auto-reply, creating a default one if needed, and copies its filter into txtFilter. The
 * browse button replaces that selection through a filter selection dialog. ValidateData writes the
 * selection back and rejects an empty one. txtFilter.Tag carries the chosen IFilter between Init,
 * the button handler and ValidateData. LoadPropertyData places an existing item in ItemDataList,
 * and SavePropertyData writes it back through TableAutoReplies.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.UI;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// step 1
	/// </summary>
	public class ucStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private System.Windows.Forms.Label lblFilter;
		/// <summary>
		/// Text only shows the filter name; Tag holds the IFilter object itself, and the read-only
		/// text area means only the browse button changes it.
		/// </summary>
		private Xceed.Editors.WinTextBox txtFilter;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinButton btnFilter;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// construtor
		/// </summary>
		public ucStep1()
		{
			try
			{
				InitializeComponent();

				//init fonts
				FontUtils.UpdateFont(this);

                //load size
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				lblFilter.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP1_LBLFILTER");
				btnFilter.Text = ResourceUtils.GetString("BTN_BROWSE");
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// disposing
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
                    //save layout
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// init data
		/// </summary>
		/// <param name="Title"></param>
		/// <param name="TitleDesc"></param>
		/// <param name="InformationText"></param>
		/// <param name="WizardImage"></param>
		/// <param name="PropertiesImage"></param>
		/// <param name="StepIndex"></param>
		/// <param name="StepCount"></param>
		/// <param name="EnableBack"></param>
		/// <param name="EnableNext"></param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Step 1 out of 4; Back stays disabled on this page as well.
			StepIndex = 1;
			StepCount = 4;
			Title = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP1_TITLEESC");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			EnableBack = false;
			EnableNext = true;

			try
			{
				//check object
				if(ItemDataList.Object == null)
				{				
					// Runs only when no object exists yet, so an item loaded by LoadPropertyData
					// or one created earlier is kept; both modification stamps use the current
					// user and the current time.
					ItemDataList.Object = new TableAutoReplies.AutoReply(Folder.Installation, Folder, -1, AutoReplyTypeEnum.AutoReplyWithAttachment, "", "",true, null, false, null, null, "", new UserModification(Installation.User, DateTime.Now),new UserModification(Installation.User, DateTime.Now));
				}
		
				//show the current filter
				if((ItemDataList.Object as IAutoReply).Filter != null)
				{
					// When the filter is null the text is left as it was.
					txtFilter.Text = (ItemDataList.Object as IAutoReply).Filter.Name;
				}
				//save to tag
				txtFilter.Tag = (ItemDataList.Object as IAutoReply).Filter;
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// validate data
		/// </summary>
		/// <param name="ShowMessages"></param>
		/// <returns></returns>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as IAutoReply).Filter = ((QuariTo.AlbeNix.Email.Data.Common.IFilter)txtFilter.Tag);

				// The Tag value has already been written to the auto-reply before this check, so a
				// null filter is stored on the object as well as being rejected.
				if(txtFilter.Tag == null)
				{
					if(ShowMessages)
					{
						// The message appears only when ShowMessages is true; false is returned
						// either way, which keeps the wizard on this page.
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP1_VALIDATION_NOFILTERSPECIFIED") , ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			// Also reached after a caught exception, in which case validation passes.
			return true;
		}

		/// <summary>
		/// get next step
		/// </summary>
		/// <returns></returns>
		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				// A new ucStep2 instance is created on each call.
				return new QuariTo.AlbeNix.Email.Admin.Component.ucStep2();
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// load data
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				// If Item is not an IAutoReply, the cast throws; the error is shown and the method
				// still returns true.
				ItemDataList.Object = (IAutoReply)Item;
				ItemDataList.Created = (Item as IAutoReply).Created;
				ItemDataList.LastModified = (Item as IAutoReply).LastModified;
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// save property data
		/// </summary>
		/// <returns></returns>
		public override bool SavePropertyData()
		{
			try
			{
				// The using blocks dispose the progress form and the table object on every path,
				// including the early return below.
				using(QuariTo.AlbeNix.Email.Admin.Common.ProgressForm frmProgress = new QuariTo.AlbeNix.Email.Admin.Common.ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false) )
				{
					using(QuariTo.AlbeNix.Email.Data.Common.TableAutoReplies	tblObj = new QuariTo.AlbeNix.Email.Data.Common.TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if(!tblObj.UpdateAutoReply(Installation.User, (ItemDataList.Object as QuariTo.AlbeNix.Email.Data.Common.IAutoReply)))
						{
							//hide progress
							frmProgress.Hide();

							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write autoreply entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					
							return false;	
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
				// Unlike the other methods here, an exception makes the save report failure.
				return false;
			}
			return true;
		}

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			using(QuariTo.AlbeNix.Email.Admin.Common.frmSelectFilter frmFilters = new QuariTo.AlbeNix.Email.Admin.Common.frmSelectFilter(Installation, QuariTo.AlbeNix.Email.Data.Common.FilterTypeEnum.AutoReply))
			{
                // The wait cursor covers only the filling of the list, which receives null and the
                // current Tag selection; the dialog itself runs with the default cursor.
                ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //fill list
                frmFilters.FillList(null, (QuariTo.AlbeNix.Email.Data.Common.IFilter)txtFilter.Tag);
                ParentForm.Cursor = System.Windows.Forms.Cursors.Default;

				//show dialog
				if(frmFilters.ShowDialog(FindForm()) == DialogResult.OK)
				{
					// Only OK updates the selection, and Text and Tag are changed together; Cancel
					// leaves both as they were.
					txtFilter.Text = frmFilters.SelectedFilter.Name;
					txtFilter.Tag = frmFilters.SelectedFilter;
				}
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// btnFilter is placed inside txtFilter and docked right, so the browse button sits at the
		/// end of the read-only text box.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep1));
			this.lblFilter = new System.Windows.Forms.Label();
			this.txtFilter = new Xceed.Editors.WinTextBox();
			this.btnFilter = new Xceed.Editors.WinButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
			this.txtFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFilter
			// 
			this.lblFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFilter.Location = new System.Drawing.Point(0, 0);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(376, 16);
			this.lblFilter.TabIndex = 10;
			this.lblFilter.Text = "filter:";
			// 
			// txtFilter
			// 
			this.txtFilter.Controls.Add(this.txtFilter.TextBoxArea);
			this.txtFilter.Controls.Add(this.btnFilter);
			this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFilter.DropDownButton = null;
			this.txtFilter.Location = new System.Drawing.Point(0, 16);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(376, 20);
			this.txtFilter.TabIndex = 83;
			// 
			// txtFilter.TextBoxArea
			// 
			this.txtFilter.TextBoxArea.Name = "";
			this.txtFilter.TextBoxArea.ReadOnly = true;
			this.txtFilter.TextBoxArea.TabIndex = 0;
			this.txtFilter.TextBoxArea.TabStop = false;
			this.txtFilter.UIStyle = Xceed.UI.UIStyle.ExplorerXp;
			// 
			// btnFilter
			// 
			this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFilter.Location = new System.Drawing.Point(350, 0);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(24, 18);
			this.btnFilter.TabIndex = 1;
			this.btnFilter.Text = "...";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(174, 74);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 84;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.txtFilter);
			this.Controls.Add(this.lblFilter);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(376, 180);
			((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
			this.txtFilter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
