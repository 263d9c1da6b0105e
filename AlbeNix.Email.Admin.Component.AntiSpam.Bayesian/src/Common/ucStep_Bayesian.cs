/*
 * Shows a one-step wizard page that picks the generic action used as the spam category of a
 * Bayesian filter setting. LoadPropertyData must run first: it stores the setting in ItemDataList,
 * which Init reads. Init looks up the action by the filter's GenericActionId and shows its name.
 * The selected action object is kept in txtCategory.Tag, the only selection state the page has.
 * The browse button replaces it, ValidateData rejects a missing one, and SavePropertyData writes
 * its Id back into the setting. Exceptions are shown in frmException instead of being passed to
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.UI;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;

namespace QuariTo.AlbeNix.Email.Admin.Common {
	public class ucStep_Bayesian : ucBaseWizard {

		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.Container components = null;
			private System.Windows.Forms.Label lblCategory;
			private WinTextBox txtCategory;
			private WinButton btnCategory;

		#region public class methods
		public ucStep_Bayesian() {
			try {
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores the size that Dispose saved through SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				this.lblCategory.Text=ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_LBLCATEGORY");btnCategory.Text=ResourceUtils.GetString("BTN_BROWSE");

			} catch (Exception ex) {
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing ) {
			try {
				if (disposing) {
					// Saved only when disposing is true, so the next constructor can reload it.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			} catch (Exception ex) {
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
		}
		#endregion

		#region public class events

		#endregion

		#region protected class methods
		#endregion

		#region implemented Interface methods

		public override void Init(out string Title, 
			out string TitleDesc, 
			out string InformationText, 
			out System.Drawing.Image WizardImage, 
			out System.Drawing.Image PropertiesImage, 
			out int StepIndex, 
			out int StepCount, 
			out bool EnableBack, 
			out bool EnableNext) {
			StepIndex=1;
			StepCount=1;
			Title=ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_TITLE");
			TitleDesc=ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_TITLEDESC");
			InformationText="";
			WizardImage=this.picCaption.Image;
			PropertiesImage=this.picCaption.Image;
			EnableBack=true;
			EnableNext=true;

			#region special for spamfilter
			try {
				// Get spam category name
				if ((((ItemDataList.Object as ISetting).Data as IBayesianFilter).GenericActionId.HasValue) ) {
					using (TableGenericAction genericActionTable = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {
						txtCategory.Tag =genericActionTable.GetGenericActionByID( ((ItemDataList.Object as ISetting).Data as IBayesianFilter).GenericActionId.Value);
						// A null result leaves the page with no selection, as if no id were
						// stored.
						if (txtCategory.Tag != null)
							txtCategory.Text = (txtCategory.Tag as IGenericAction).Name;
					}
				}
			} catch (Exception ex) {
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
			#endregion
		}

		public override bool ValidateData(bool ShowMessages) {
			try {

				// Only Tag is checked, because the read-only text box cannot hold a name without a
				// matching action.
				if (txtCategory.Tag==null) {
					if (ShowMessages) {
						MessageBox.Show(this.FindForm(), 
							ResourceUtils.GetString("PP4_CATEGORIES_STEP_CATEGORY_VALIDATION_NOCATEGORYSPECIFIED"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
					}
					return false;
				}

			} catch (Exception ex) {
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
			return true;
		}

		public override bool LoadPropertyData(object Item) {
			try {
				ItemDataList.Object=Item;
				ItemDataList.LastModified=(ItemDataList.Object as ISetting).LastModified;
			} catch (Exception ex) {
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
			}
			return true;
		}

		public override bool SavePropertyData() {
			try {
				using (ProgressForm pp=new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)) {
					using (TableSettings tSettings=new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {

							// If Tag is null, the cast on the next line gives null and reading its
							// Id throws. The catch reports that and returns false.
							ISetting st=(ISetting)ItemDataList.Object;

							(st.Data as IBayesianFilter).GenericActionId=(txtCategory.Tag as IGenericAction).Id;
							// A null return means the write failed. The progress form is hidden
							// first so the message box is not covered by it.
							if (tSettings.UpdateSetting(Installation.User, st.Type, st.Name, st.Version,st.Data)==null) {
								pp.Hide();
								MessageBox.Show(this.FindForm(), 
									ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write MX entry"), 
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
									MessageBoxButtons.OK, 
									MessageBoxIcon.Error);
								return false;
							}
					}
				}
			} catch (Exception ex) {
				frmException frmE = new frmException(ex);
				frmE.ShowDialog();
				return false;
			}
			// Exceptions are reported and return false, as does the explicit write failure.
			return true;
		}

		#endregion

		#region event handling
		#endregion

       
		private void btnCategory_Click(object sender, System.EventArgs e) {
			
			using(frmSelectSpamCategory frmSS=new frmSelectSpamCategory(Installation)) {
				this.Cursor=Cursors.WaitCursor;
				// Passes the current selection, possibly null, into the list. The wait cursor
				// covers only this filling step, not the dialog.
				frmSS.FillList(txtCategory.Tag as IGenericAction);
				this.Cursor=Cursors.Default;
				// Cancelling leaves the previous Tag and text unchanged.
				if (frmSS.ShowDialog(this)==DialogResult.OK) {
					this.txtCategory.Text=frmSS.SelectedAction.Name;
					this.txtCategory.Tag=frmSS.SelectedAction;
				}

			}
		}

		#region Windows Erweiterungen
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_Bayesian));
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
			this.picCaption.Location = new System.Drawing.Point(12, 256);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// lblCategory
			// 
			this.lblCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCategory.Location = new System.Drawing.Point(0, 0);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(464, 16);
			this.lblCategory.TabIndex = 10;
			this.lblCategory.Text = "specify category:";
			// 
			// txtCategory
			// 
			this.txtCategory.Controls.Add(this.btnCategory);
			this.txtCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCategory.DropDownButton = null;
			this.txtCategory.Location = new System.Drawing.Point(0, 16);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(464, 20);
			this.txtCategory.TabIndex = 11;
			// 
			// txtCategory.TextBoxArea
			// 
			this.txtCategory.TextBoxArea.Name = "";
			this.txtCategory.TextBoxArea.ReadOnly = true;
			this.txtCategory.TextBoxArea.TabIndex = 0;
			this.txtCategory.TextBoxArea.TabStop = false;
			this.txtCategory.UIStyle = Xceed.UI.UIStyle.Office2000;
			// 
			// btnCategory
			// 
			this.btnCategory.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCategory.Location = new System.Drawing.Point(438, 0);
			this.btnCategory.Name = "btnCategory";
			this.btnCategory.Size = new System.Drawing.Size(24, 18);
			this.btnCategory.TabIndex = 1;
			this.btnCategory.Text = "...";
			this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
			// 
			// ucStep_Bayesian
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtCategory);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_Bayesian";
			this.Size = new System.Drawing.Size(464, 296);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
			this.txtCategory.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
