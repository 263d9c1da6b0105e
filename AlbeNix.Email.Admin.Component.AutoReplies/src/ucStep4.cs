/*
 * The closing page of a four-step auto-reply wizard, which edits the enable flag, name and
 * description of the IAutoReply held in ItemDataList.Object and then saves the whole record. Init
 * copies the object's values into the controls. ValidateData writes them back and, outside
 * PropertiesMode, rejects a blank or already-used name. GetNextStep passes every field of the
 * object to TableAutoReplies.AddAutoReply, so the saved values are only current once ValidateData
 * has copied them back. The control size is restored on construction and stored again on dispose.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component {
	using System;
	using System.Data;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Xceed.Editors;
	using Xceed.Grid;
	using Xceed.SmartUI;
	using Xceed.SmartUI.Controls;
	using QuariTo.Data.Common;
	using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Admin.Common;


    public class ucStep4 : ucBaseWizard {
        private WinPanel winPanel1;
        private WinCheckBox chkEnable;
        private WinPanel winPanel2;
        private Panel panelSep1;
        private Label lblAutoReplyDesc;
        private Label lblAutoReplyName;
        private WinTextBox txtAutoReplyDesc;
        private WinTextBox txtAutoReplyName;
        private PictureBox picCaption;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Any exception here is shown in a dialog instead of being thrown, so the control can
        /// still be created while only partly set up.
        /// </summary>
        public ucStep4() {
            try {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Paired with SaveControlSize in Dispose; both calls are keyed on the executing
                // assembly and this control.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                //
                // Load string resources from resource files
                //
                lblAutoReplyName.Text=ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_LBLFILTERNAME");
                // The resource strings replace the placeholder texts that InitializeComponent
                // assigns to the labels and check box.
                lblAutoReplyDesc.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_LBLFILTERDESC");
                chkEnable.Text=ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_CHKENABLE");

            }
            catch(Exception ex) {
                (new frmException(ex)).ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            try {
                if (disposing) {
                    // The size is saved only on an explicit Dispose (disposing true), not from a
                    // finalizer.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if(components != null) components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch(Exception ex) {
                (new frmException(ex)).ShowDialog();
            }
        }

        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext) {
            // This page reports itself as step 4 of 4.
            StepIndex=4;
            StepCount=4;

            // In PropertiesMode the title and its description both come from the same resource
            // key.
            if(PropertiesMode) {
                Title=ResourceUtils.GetString("ALLFORMS_TABDESC");
                TitleDesc=ResourceUtils.GetString("ALLFORMS_TABDESC");
            }
            else {
                Title=ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_TITLE");
                TitleDesc=ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_TITLEDESC");
            }
            InformationText = "";

            // picCaption is never shown (Visible is false); it only carries the image handed to
            // the wizard frame.
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;

            EnableBack= true;
            EnableNext= true;

            try {
                // The `as` cast yields null if the object is not an IAutoReply; the exception that
                // follows goes to the catch and leaves the later controls unfilled.
                chkEnable.Checked=(ItemDataList.Object as IAutoReply).Enable;
                txtAutoReplyName.Text = (ItemDataList.Object as IAutoReply).Name;
                txtAutoReplyDesc.Text = (ItemDataList.Object as IAutoReply).Description;
                txtAutoReplyName.Focus();

                // The name is hidden when editing properties, and ValidateData skips the name
                // checks in that mode.
                if(PropertiesMode) {
                    lblAutoReplyName.Visible=false;
                    txtAutoReplyName.Visible=false;
                    panelSep1.Visible=false;
                }
            }
            catch(Exception ex) {
                (new frmException(ex)).ShowDialog();
            }
        }

        public override bool ValidateData(bool ShowMessages) {
            // Values are written back before any check, so the object is updated even when the
            // page is rejected.
            try {
				(ItemDataList.Object as IAutoReply).Enable=chkEnable.Checked;
                (ItemDataList.Object as IAutoReply).Name=txtAutoReplyName.Text;
                (ItemDataList.Object as IAutoReply).Description=txtAutoReplyDesc.Text;

                if(!PropertiesMode) {
                    // Whitespace-only names fail, since "  " trims to length 0; the text box
                    // limits names to 100 characters. The name is stored without trimming.
                    if(txtAutoReplyName.Text.Trim().Length==0) {
						if(ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						txtAutoReplyName.Focus();
                        return false;
                    }

					// The duplicate check uses the untrimmed text, so "abc " and "abc" are looked
					// up as different names.
					using(TableAutoReplies TableAutoReplies=new TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {
                        if(TableAutoReplies.AutoReplyExists(txtAutoReplyName.Text)) {
							if(ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP4_VALIDATION_ITEMEXISTS", txtAutoReplyName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							txtAutoReplyName.Focus();
                            return false;
                        }
                    }
                }
            }
            catch(Exception ex) {
                (new frmException(ex)).ShowDialog();
            }

            // This is also reached after a caught exception, so a failure inside the checks still
            // reports the page as valid.
            return true;
        }

        public override ucBaseWizard GetPrevStep() {
            try {
                // Going back always builds a new ucStep3; null is returned only if its
                // construction fails.
                return new ucStep3();
            }
            catch(Exception ex) {
                (new frmException(ex)).ShowDialog();
            }
            return null;
        }

        public override ucBaseWizard GetNextStep() {
            try {
                // The progress form stays up until the using block ends, which is after the table
                // has been disposed.
                using(new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)) {
                    using(TableAutoReplies TableAutoReplies=new TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {
						IAutoReply autoReply=(IAutoReply)ItemDataList.Object;
						TableAutoReplies.AddAutoReply(Installation.User, (IAdminFolder)Folder, autoReply.Type, autoReply.Name, autoReply.Description, autoReply.Enable, autoReply.Filter, autoReply.HasSchedule, autoReply.Schedule, autoReply.Template, autoReply.ActionData);
                    }
                }
            }
            catch(Exception ex) {
                (new frmException(ex)).ShowDialog();
                // On a save failure this page is returned, so the wizard stays here; on success
                // null means there is no further step.
                return this;
            }

            return null;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep4));
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.chkEnable = new Xceed.Editors.WinCheckBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtAutoReplyDesc = new Xceed.Editors.WinTextBox();
			this.lblAutoReplyDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtAutoReplyName = new Xceed.Editors.WinTextBox();
			this.lblAutoReplyName = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAutoReplyDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAutoReplyName)).BeginInit();
			this.SuspendLayout();
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkEnable,
																					this.winPanel2,
																					this.txtAutoReplyDesc,
																					this.lblAutoReplyDesc,
																					this.panelSep1,
																					this.txtAutoReplyName,
																					this.lblAutoReplyName});
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 144);
			this.winPanel1.TabIndex = 26;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// chkEnable
			// 
			this.chkEnable.Checked = false;
			this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEnable.Location = new System.Drawing.Point(0, 112);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Size = new System.Drawing.Size(492, 20);
			this.chkEnable.TabIndex = 31;
			this.chkEnable.Text = "enable";
			this.chkEnable.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 108);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(492, 4);
			this.winPanel2.TabIndex = 25;
			// 
			// txtAutoReplyDesc
			// 
			this.txtAutoReplyDesc.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.txtAutoReplyDesc.TextBoxArea});
			this.txtAutoReplyDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAutoReplyDesc.DropDownButton = null;
			this.txtAutoReplyDesc.Location = new System.Drawing.Point(0, 56);
			this.txtAutoReplyDesc.Name = "txtAutoReplyDesc";
			this.txtAutoReplyDesc.Size = new System.Drawing.Size(492, 52);
			this.txtAutoReplyDesc.TabIndex = 24;
			// 
			// txtAutoReplyDesc.TextBoxArea
			// 
			this.txtAutoReplyDesc.TextBoxArea.AcceptsReturn = true;
			this.txtAutoReplyDesc.TextBoxArea.MaxLength = 200;
			this.txtAutoReplyDesc.TextBoxArea.Multiline = true;
			this.txtAutoReplyDesc.TextBoxArea.Name = "";
			this.txtAutoReplyDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAutoReplyDesc.TextBoxArea.SelectOnFocus = true;
			this.txtAutoReplyDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblAutoReplyDesc
			// 
			this.lblAutoReplyDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAutoReplyDesc.Location = new System.Drawing.Point(0, 40);
			this.lblAutoReplyDesc.Name = "lblAutoReplyDesc";
			this.lblAutoReplyDesc.Size = new System.Drawing.Size(492, 16);
			this.lblAutoReplyDesc.TabIndex = 23;
			this.lblAutoReplyDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtAutoReplyName
			// 
			this.txtAutoReplyName.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.txtAutoReplyName.TextBoxArea});
			this.txtAutoReplyName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtAutoReplyName.DropDownButton = null;
			this.txtAutoReplyName.Location = new System.Drawing.Point(0, 16);
			this.txtAutoReplyName.Name = "txtAutoReplyName";
			this.txtAutoReplyName.Size = new System.Drawing.Size(492, 20);
			this.txtAutoReplyName.TabIndex = 20;
			// 
			// txtAutoReplyName.TextBoxArea
			// 
			this.txtAutoReplyName.TextBoxArea.MaxLength = 100;
			this.txtAutoReplyName.TextBoxArea.Name = "";
			this.txtAutoReplyName.TextBoxArea.SelectOnFocus = true;
			this.txtAutoReplyName.TextBoxArea.TabIndex = 0;
			// 
			// lblAutoReplyName
			// 
			this.lblAutoReplyName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAutoReplyName.Location = new System.Drawing.Point(0, 0);
			this.lblAutoReplyName.Name = "lblAutoReplyName";
			this.lblAutoReplyName.Size = new System.Drawing.Size(492, 16);
			this.lblAutoReplyName.TabIndex = 19;
			this.lblAutoReplyName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(68, 160);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 27;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep4
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picCaption,
																		  this.winPanel1});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep4";
			this.Size = new System.Drawing.Size(492, 232);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtAutoReplyDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAutoReplyName)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
    }
}
