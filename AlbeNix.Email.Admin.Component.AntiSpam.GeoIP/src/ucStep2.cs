/*
 * This is the second page of a three-step wizard, and it chooses the IGenericAction stored on the
 * IGeoIp held in the shared ItemDataList.Object. Init copies the item's current action into the
 * category box, keeping the object in the box's Tag and showing its Name. The browse button
 * replaces both through a selection dialog. ValidateData writes the Tag back to the item and
 * returns false while it is null. The navigation overrides build fresh ucStep1 or ucStep3 pages
 * each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep2.
	/// </summary>
	public class ucStep2 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		#region Fields (6) 

		/// <summary>
		/// This picture box is hidden at runtime. Its resource image is used only as the wizard and
		/// properties image that Init hands out.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblCategory;
		private Xceed.Editors.WinButton btnCategory;
		/// <summary>
		/// The Tag holds the chosen IGenericAction and the Text shows only its name. The text area
		/// is read-only and out of the tab order, so in this class only Init and the browse dialog
		/// change the selection.
		/// </summary>
		private Xceed.Editors.WinTextBox txtCategory;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;

		#endregion Fields 

		#region Constructors (1) 

		public ucStep2()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// SkinMenus - To enable dynamic skins
				FontUtils.UpdateFont (this);

				// New Sizing/Layout handling to implement, call the method below after
				// you have added all controls, added any dynamic controls and after you have called
				// FontUtils.UpdateFont
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				this.lblCategory.Text = ResourceUtils.GetString ("PP4_GEOIP_TASKPAD_WIZARD_STEP2_LBLCATEGORY");
				this.btnCategory.Text = ResourceUtils.GetString ("BTN_BROWSE");

			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
		}

		#endregion Constructors 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Control sizes are saved before the child components are disposed, which pairs
				// with LoadControlSize in the constructor.
				if( disposing )
				{
					// New Sizing/Layout handling
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.txtCategory = new Xceed.Editors.WinTextBox();
			this.btnCategory = new Xceed.Editors.WinButton();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategory)).BeginInit();
			this.txtCategory.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 248);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 18;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// lblCategory
			// 
			this.lblCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCategory.Location = new System.Drawing.Point(0, 0);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(588, 16);
			this.lblCategory.TabIndex = 19;
			this.lblCategory.Text = "specify category:";
			// 
			// txtCategory
			// 
			this.txtCategory.Controls.Add(this.btnCategory);
			this.txtCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCategory.DropDownButton = null;
			this.txtCategory.Location = new System.Drawing.Point(0, 16);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(588, 20);
			this.txtCategory.TabIndex = 20;
			// 
			// 
			// 
			this.txtCategory.TextBoxArea.Name = "";
			this.txtCategory.TextBoxArea.ReadOnly = true;
			this.txtCategory.TextBoxArea.TabIndex = 0;
			this.txtCategory.TextBoxArea.TabStop = false;
			this.txtCategory.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnCategory
			// 
			this.btnCategory.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCategory.Location = new System.Drawing.Point(562, 0);
			this.btnCategory.Name = "btnCategory";
			this.btnCategory.Size = new System.Drawing.Size(24, 18);
			this.btnCategory.TabIndex = 1;
			this.btnCategory.Text = "...";
			this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
			// 
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtCategory);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(588, 300);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
			this.txtCategory.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods (5) 

		// Public Methods (4) 

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 2;
			StepCount = 3;
			Title = ResourceUtils.GetString ("PP4_GEOIP_TASKPAD_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString ("PP4_GEOIP_TASKPAD_WIZARD_STEP2_TITLEDESC");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			// Back and Next both stay enabled on this step; a missing category is rejected by
			// ValidateData instead.
			EnableBack = true;
			EnableNext = true;

			try
			{
				// A null GenericAction leaves Tag null and the box text untouched, so validation
				// fails until a category is picked. If the object is not an IGeoIp, the as-cast
				// yields null and the resulting exception is shown through frmException.
				this.txtCategory.Tag = (ItemDataList.Object as IGeoIp).GenericAction;

				if (this.txtCategory.Tag != null)
				{
					txtCategory.Text = (this.txtCategory.Tag as IGenericAction).Name;
				}
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				// The chosen category reaches ucStep3's save only through ValidateData's write to
				// ItemDataList.Object, because a new ucStep3 shares nothing with this page.
				return new ucStep3();
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
			return null;	
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1 ();
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
			return null;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as IGeoIp).GenericAction = (IGenericAction) this.txtCategory.Tag;
				
				// The item is updated before this check, so a failed validation still leaves its
				// GenericAction set to null.
				if (this.txtCategory.Tag == null)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this, 
							ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP2_VALIDATION_NOCATEGORYSPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;	
				}
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
			return true;
		}

		#region btnCategory WinButton 

		private void btnCategory_Click(object sender, System.EventArgs e)
		{
			// The installation comes from the folder this page is bound to. The dialog is disposed
			// when the block ends, whatever the result.
			using (frmSelectSpamCategory fsel = new frmSelectSpamCategory 
				   ((IAlbeNixEmailInstallation)this.Folder.Installation))
			{
				// The wait cursor covers only the list fill, and the default cursor is restored
				// before the modal dialog opens.
				FindForm().Cursor = Cursors.WaitCursor;
				// The current Tag, which is null until a category has been picked, is passed as
				// the starting action.
				fsel.FillList ((IGenericAction)txtCategory.Tag);
				FindForm().Cursor = Cursors.Default;

				// Cancelling the dialog leaves both Text and Tag as they were.
				if (fsel.ShowDialog (FindForm()) == DialogResult.OK)
				{
					this.txtCategory.Text = fsel.SelectedAction.Name;
					this.txtCategory.Tag = fsel.SelectedAction;
				}
			}
		}

		#endregion

		#endregion Methods 
	}

}
