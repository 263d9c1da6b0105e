namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using Xceed.SmartUI;
    using Xceed.SmartUI.Controls.MenuBar;
    using Xceed.SmartUI.Controls.ToolBar;

    // The schedules node's taskpad: caption, description and the component properties.
    public class ucDefTaskpad : Common.ucBaseTaskpad
    {
        // Fields
        private IContainer components;
        private Panel panelTop;
        internal Label lblCaption;
        internal PictureBox picCaption;
        private SmartToolBar smartToolBar1;
        private Tool toolFolderProperties;
        private SmartMenuBar contextMenuBar;
        private MainMenuItem contextMenuParent;
        private Panel panelLeft2;
        private Panel panelRight;
        private Panel panelTopLine;
        private Label lblDesc;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;

        // Methods
        public ucDefTaskpad(Common.StatusBarUpdateEventHandler StatusbarEventHandler)
        {
            try
            {
                this.InitializeComponent();
                Resources.FontUtils.UpdateFont(this);
                Common.LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                this.StatusBarEvent = StatusbarEventHandler;
                this.lblCaption.Text = Resources.ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME");
                this.lblDesc.Text = Resources.ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_DESC");
                this.contextMenuComponentProperties.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
                this.toolFolderProperties.ToolTipText = Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    Common.LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        public override void UpdateSecurity()
        {
            try
            {
                this.toolFolderProperties.Visible = this.Permissions.Owner;
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        public override void UpdateToolbar(SmartToolBar toolbar)
        {
            try
            {
                for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
                {
                    toolbar.Items.Add(this.smartToolBar1.Items[i]);
                }
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        public override void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            try
            {
                contextMenu.Items.Clear();
                for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
                {
                    contextMenu.Items.Add(this.contextMenuParent.Items[i]);
                }
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        public override void PoppingContextMenu()
        {
            try
            {
                this.contextMenuComponentProperties.Visible = this.Permissions.Owner;
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        private void contextMenuComponentProperties_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (this.Permissions.Owner)
                {
                    this.Folder.FolderProperties(this.FindForm(), false);
                }
            }
            catch (Exception ex)
            {
                new Common.frmException(ex).ShowDialog();
            }
        }

        private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
        {
        }

        private void menuHelp_Click(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager ManifestResourceMan = new ResourceManager(typeof(ucDefTaskpad));
            this.panelTop = new Panel();
            this.lblCaption = new Label();
            this.picCaption = new PictureBox();
            this.smartToolBar1 = new SmartToolBar(this.components);
            this.toolFolderProperties = new Tool();
            this.contextMenuBar = new SmartMenuBar(this.components);
            this.contextMenuParent = new MainMenuItem("contextMenuParent");
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
            this.panelLeft2 = new Panel();
            this.panelRight = new Panel();
            this.panelTopLine = new Panel();
            this.lblDesc = new Label();
            this.panelTop.SuspendLayout();
            ((ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.SuspendLayout();
            this.panelTop.BackColor = Color.FromArgb(15, 48, 99);
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 50);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(0x238, 40);
            this.panelTop.TabIndex = 12;
            this.lblCaption.Dock = DockStyle.Fill;
            this.lblCaption.Font = new Font("Trebuchet MS", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblCaption.ForeColor = Color.White;
            this.lblCaption.Location = new Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(0x210, 40);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
            this.lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCaption.UseMnemonic = false;
            this.picCaption.Dock = DockStyle.Left;
            this.picCaption.Image = (Image)ManifestResourceMan.GetObject("picCaption.Image");
            this.picCaption.Location = new Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new Size(40, 40);
            this.picCaption.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            this.smartToolBar1.Items.AddRange(new object[] { this.toolFolderProperties });
            this.smartToolBar1.Location = new Point(0, 0x18);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new Size(0x238, 0x1a);
            this.smartToolBar1.TabIndex = 0x1c;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            this.toolFolderProperties.Image = (Image)ManifestResourceMan.GetObject("toolFolderProperties.Image");
            this.toolFolderProperties.Click += new SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            this.contextMenuBar.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.contextMenuBar.Items.AddRange(new object[] { this.contextMenuParent });
            this.contextMenuBar.Location = new Point(0, 0);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new Size(0x238, 0x18);
            this.contextMenuBar.TabIndex = 30;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Professional;
            this.contextMenuBar.Visible = false;
            this.contextMenuParent.Items.AddRange(new object[] { this.contextMenuComponentProperties });
            this.contextMenuParent.Text = "contextMenuParent";
            this.contextMenuComponentProperties.Image = (Image)ManifestResourceMan.GetObject("contextMenuComponentProperties.Image");
            this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Click += new SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            this.panelLeft2.Dock = DockStyle.Left;
            this.panelLeft2.Location = new Point(0, 90);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new Size(8, 0x13e);
            this.panelLeft2.TabIndex = 0x43;
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Location = new Point(560, 90);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(8, 0x13e);
            this.panelRight.TabIndex = 0x5d;
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = DockStyle.Top;
            this.panelTopLine.DockPadding.All = 5;
            this.panelTopLine.Location = new Point(8, 90);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Size = new Size(0x228, 0x34);
            this.panelTopLine.TabIndex = 0x5e;
            this.lblDesc.Dock = DockStyle.Fill;
            this.lblDesc.Location = new Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new Size(540, 0x2a);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = ContentAlignment.MiddleLeft;
            this.BackColor = SystemColors.Window;
            base.Controls.Add(this.panelTopLine);
            base.Controls.Add(this.panelRight);
            base.Controls.Add(this.panelLeft2);
            base.Controls.Add(this.panelTop);
            base.Controls.Add(this.smartToolBar1);
            base.Controls.Add(this.contextMenuBar);
            this.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = "ucDefTaskpad";
            base.Size = new Size(0x238, 0x198);
            this.panelTop.ResumeLayout(false);
            ((ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
