namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using System.Reflection;
    using Resources;
    using Xceed.SmartUI.UIStyle;
    using Xceed.SmartUI;

    public partial class ucActRemoveDeliveryReq : ucBaseRuleDialog
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picCaption;
        private PictureBox picCategory;

        // Instance varaibles
        private Data.Common.IAction _action;
        private IAlbeNixEmailComponent _component;

        public ucActRemoveDeliveryReq(Data.Common.IAction action)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                this._action = action;
            }
            catch (Exception ex)
            {
                frmException frmEx = new frmException(ex);
                frmEx.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                        components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException frmEx = new frmException(ex);
                frmEx.ShowDialog();
            }
        }

        #region ucBaseRuleDialog Members

        public override Image CaptionImage { get { return this.picCaption.Image; } }
        public override Image CategoryImage { get { return this.picCategory.Image; } }

        public override Size MinimumSize { get { return new Size(450, 200); } }
        #endregion

        #region ucBaseRuleDialog Members

        public override void SetData(IAlbeNixEmailComponent component, String Data)
        {
            try
            {
                this._component = component;
            }
            catch (Exception ex)
            {
                frmException frmEx = new frmException(ex);
                frmEx.ShowDialog();
            }
        }

        public override void GetData(out String Data, out String Description)
        {
            Data = "";
            Description = "";
        }

        public override Boolean ValidateSelection(Boolean ShowMessage)
        {
            return true;
        }
        #endregion

        private void ucActPriMove_Resize(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActRemoveDeliveryReq));
            picCaption = new System.Windows.Forms.PictureBox();
            picCategory = new System.Windows.Forms.PictureBox();
            SuspendLayout();
            // 
            // picCaption
            // 
            picCaption.Image = (System.Drawing.Image)resources.GetObject("picCaption.Image");
            picCaption.Location = new System.Drawing.Point(36, 112);
            picCaption.Name = "picCaption";
            picCaption.Size = new System.Drawing.Size(20, 20);
            picCaption.TabIndex = 13;
            picCaption.TabStop = false;
            picCaption.Visible = false;
            // 
            // picCategory
            // 
            picCategory.Image = (System.Drawing.Image)resources.GetObject("picCategory.Image");
            picCategory.Location = new System.Drawing.Point(12, 112);
            picCategory.Name = "picCategory";
            picCategory.Size = new System.Drawing.Size(20, 24);
            picCategory.TabIndex = 17;
            picCategory.TabStop = false;
            picCategory.Visible = false;
            // 
            // ucActRemoveDeliveryReq
            // 
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(picCategory);
            Controls.Add(picCaption);
            Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Name = "ucActRemoveDeliveryReq";
            Size = new System.Drawing.Size(368, 156);
            Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ResumeLayout(false);
        }
    }
}
