using System;

namespace QuariTo.AlbeNix.Email.Admin.Component {

    public class ucActRemoveReadReq : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private QuariTo.AlbeNix.Email.Data.Common.IAction _action;

        private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.PictureBox picCategory;

        public ucActRemoveReadReq(QuariTo.AlbeNix.Email.Data.Common.IAction action) {
            try {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
                QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                _action = action;
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            try {
                if( disposing ) {
                    QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if(components != null) {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            } // try-catch
        }


        #region overrides

        public override System.Drawing.Image CaptionImage {
            get {
                return this.picCaption.Image;
            }
        }

        public override System.Drawing.Image CategoryImage {
            get {
                return this.picCategory.Image;
            }
        }

        public override System.Drawing.Size MinimumSize {
            get {
                return new System.Drawing.Size(450, 200);
            }
        }

        public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data) {
            try {
                _component = component;
            } catch (Exception ex) {
                QuariTo.AlbeNix.Email.Admin.Common.frmException frmException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                frmException.ShowDialog();
            }
        }

        public override void GetData(out string Data, out string Description) {
            Data = "";
            Description = "";
        }

        public override bool ValidateSelection(bool ShowMessage) {
            return true;
        }

        #endregion



        private void ucActPriMove_Resize(object sender, System.EventArgs e) {
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActRemoveReadReq));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.BackColor = System.Drawing.SystemColors.Window;
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(36, 112);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(12, 112);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // ucActRemoveReadReq
            // 
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucActRemoveReadReq";
            this.Size = new System.Drawing.Size(368, 156);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
