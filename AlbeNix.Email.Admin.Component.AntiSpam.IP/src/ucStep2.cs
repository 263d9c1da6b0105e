/*
 * Second step of a three-step wizard that links the IP range being edited to a generic action,
 * which the user picks as a spam category. Init shows the range's current action in a read-only
 * text box and keeps the action object in the box's Tag. The browse button replaces both from a
 * selection dialog, and ValidateData writes Tag back to the range. GetPrevStep and GetNextStep
 * build new ucStep1 and ucStep3 controls. Errors are shown in an frmException dialog rather than
 * rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;

using System.Reflection;
using Xceed.SmartUI.Controls;

using QuariTo.AlbeNix.Email.Admin.Common;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep2.
	/// </summary>
	public class ucStep2 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblCategory;
		private Xceed.Editors.WinTextBox txtCategory;
		private Xceed.Editors.WinButton btnCategory;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;

		public ucStep2()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// Update font
				FontUtils.UpdateFont(this);
				// Load sizes
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Initialize control texts
				this.lblCategory.Text	= ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP2_LBLCATEGORY");
				this.btnCategory.Text	= ResourceUtils.GetString("BTN_BROWSE");
			}
			catch (Exception exc)
			{
				frmException f = new frmException(exc);
				f.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// Sizes are saved only on explicit disposal, not during finalization; base.Dispose
				// runs in both cases.
				if (disposing)
				{
					// Save sizes
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception exc)
			{
				frmException f = new frmException(exc);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Every out value is assigned before the try block, so the wizard gets its header data
		/// even if reading the range fails.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Set step information
			StepIndex = 2;
			StepCount = 3;
			Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP2_TITLEDESC");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			EnableBack = true;
			EnableNext = true;
			try
			{
				if ( (this.ItemDataList.Object as IIpRange).GenericAction != null )
				{
					txtCategory.Text = (this.ItemDataList.Object as IIpRange).GenericAction.Name;
				}
				// Tag is assigned even when GenericAction is null, so a range with no action
				// leaves Tag null and ValidateData rejects the step until a category is picked.
				txtCategory.Tag = (this.ItemDataList.Object as IIpRange).GenericAction;
			}
			catch (Exception exc)
			{
				frmException f = new frmException(exc);
				f.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(this.ItemDataList.Object as IIpRange).GenericAction = txtCategory.Tag as IGenericAction;
				// The range is updated before this check, so a failed validation still leaves a
				// null action on it.
				if (txtCategory.Tag == null)
				{
					// When ShowMessages is false, callers can check the step silently and get only
					// the false result.
					if (ShowMessages) MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP2_VALIDATION_NOCATEGORYSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}						
			}
			catch (Exception exc)
			{
				frmException f = new frmException(exc);
				f.ShowDialog();
			}
			return true;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetPrevStep()
		{
			try
			{
				// A fresh control is built on each call; data that must survive navigation lives
				// on the item being edited, as Init and ValidateData show here.
				return new ucStep1();
			}
			catch (Exception exc)
			{
				frmException f = new frmException(exc);
				f.ShowDialog();
			}
			return null;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch (Exception exc)
			{
				frmException f = new frmException(exc);
				f.ShowDialog();
			}
			return null;
		}

		private void btnCategory_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog once it closes, whichever button the user chose.
			using (frmSelectSpamCategory f = new frmSelectSpamCategory((IAlbeNixEmailInstallation)this.Folder.Installation))
			{
				// The wait cursor covers only FillList, which receives the current selection,
				// possibly null, before the modal dialog opens.
				this.FindForm().Cursor = Cursors.WaitCursor;
				f.FillList(this.txtCategory.Tag as IGenericAction);
				this.FindForm().Cursor = Cursors.Default;
				if (f.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					// Text and Tag change together and only on OK, so cancelling keeps the earlier
					// choice.
					txtCategory.Text	= f.SelectedAction.Name;
					txtCategory.Tag		= f.SelectedAction;
				}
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
			this.txtCategory.TextBoxArea.Name = "";
			this.txtCategory.TextBoxArea.ReadOnly = true;
			this.txtCategory.TextBoxArea.TabIndex = 0;
			this.txtCategory.TextBoxArea.TabStop = false;
			this.txtCategory.UIStyle = Xceed.UI.UIStyle.ReducedOffice2007;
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
	}
}
