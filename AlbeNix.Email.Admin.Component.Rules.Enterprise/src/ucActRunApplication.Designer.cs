namespace QuariTo.AlbeNix.Email.Admin.Component
{
    partial class ucActRunApplication
    {
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.Panel panelOptionsTop;
        private System.Windows.Forms.Label lblApp;
        private System.Windows.Forms.Label lblTag;
        private Xceed.Editors.WinTextBox txtApp;
        private Xceed.Editors.WinButton btnApp;
        private Xceed.Editors.WinTextBox txtTemplate;
        private Xceed.Editors.WinButton btnTemplate;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinCheckBox chkSaveAndReload;
        private Xceed.Editors.WinPanel winPanel2;

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActRunApplication));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.lblApp = new System.Windows.Forms.Label();
            this.lblTag = new System.Windows.Forms.Label();
            this.txtApp = new Xceed.Editors.WinTextBox();
            this.btnApp = new Xceed.Editors.WinButton();
            this.txtTemplate = new Xceed.Editors.WinTextBox();
            this.btnTemplate = new Xceed.Editors.WinButton();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.chkSaveAndReload = new Xceed.Editors.WinCheckBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            ((System.ComponentModel.ISupportInitialize)(this.txtApp)).BeginInit();
            this.txtApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
            this.txtTemplate.SuspendLayout();
            this.SuspendLayout();

            // picCaption
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(32, 128);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;

            // picCategory
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 128);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;

            // panelOptionsTop
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 22;

            // lblApp
            this.lblApp.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblApp.Location = new System.Drawing.Point(0, 16);
            this.lblApp.Name = "lblApp";
            this.lblApp.Size = new System.Drawing.Size(368, 15);
            this.lblApp.TabIndex = 28;
            this.lblApp.Text = "app:";

            // lblTag
            this.lblTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTag.Location = new System.Drawing.Point(0, 55);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(368, 15);
            this.lblTag.TabIndex = 29;
            this.lblTag.Text = "parameters:";

            // txtApp
            this.txtApp.Controls.Add(this.txtApp.TextBoxArea);
            this.txtApp.Controls.Add(this.btnApp);
            this.txtApp.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtApp.DropDownButton = null;
            this.txtApp.Location = new System.Drawing.Point(0, 31);
            this.txtApp.Name = "txtApp";
            this.txtApp.Size = new System.Drawing.Size(368, 20);
            this.txtApp.TabIndex = 0;
            this.txtApp.TextBoxArea.Name = "";
            this.txtApp.TextBoxArea.SelectOnFocus = true;
            this.txtApp.TextBoxArea.TabIndex = 0;
            this.txtApp.UIStyle = Xceed.UI.UIStyle.Office2003;

            // btnApp
            this.btnApp.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnApp.Location = new System.Drawing.Point(342, 0);
            this.btnApp.Name = "btnApp";
            this.btnApp.Size = new System.Drawing.Size(24, 18);
            this.btnApp.TabIndex = 1;
            this.btnApp.Text = "...";
            this.btnApp.Click += new System.EventHandler(this.btnApp_Click);

            // txtTemplate
            this.txtTemplate.Controls.Add(this.txtTemplate.TextBoxArea);
            this.txtTemplate.Controls.Add(this.btnTemplate);
            this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTemplate.DropDownButton = null;
            this.txtTemplate.Location = new System.Drawing.Point(0, 70);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(368, 20);
            this.txtTemplate.TabIndex = 1;
            this.txtTemplate.TextBoxArea.Name = "";
            this.txtTemplate.TextBoxArea.ReadOnly = true;
            this.txtTemplate.TextBoxArea.TabIndex = 0;
            this.txtTemplate.TextBoxArea.TabStop = false;
            this.txtTemplate.UIStyle = Xceed.UI.UIStyle.Office2003;

            // btnTemplate
            this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTemplate.Location = new System.Drawing.Point(342, 0);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(24, 18);
            this.btnTemplate.TabIndex = 1;
            this.btnTemplate.Text = "...";
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);

            // winPanel1
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 51);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(368, 4);
            this.winPanel1.TabIndex = 32;

            // chkSaveAndReload
            this.chkSaveAndReload.Checked = false;
            this.chkSaveAndReload.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSaveAndReload.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSaveAndReload.Location = new System.Drawing.Point(0, 94);
            this.chkSaveAndReload.Name = "chkSaveAndReload";
            this.chkSaveAndReload.Size = new System.Drawing.Size(368, 20);
            this.chkSaveAndReload.TabIndex = 2;
            this.chkSaveAndReload.Text = "save && reload";
            this.chkSaveAndReload.UIStyle = Xceed.UI.UIStyle.Office2003;

            // winPanel2
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 90);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(368, 4);
            this.winPanel2.TabIndex = 34;

            // ucActRunApplication
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.chkSaveAndReload);
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.lblTag);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.txtApp);
            this.Controls.Add(this.lblApp);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucActRunApplication";
            this.Size = new System.Drawing.Size(368, 152);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtApp)).EndInit();
            this.txtApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
            this.txtTemplate.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
