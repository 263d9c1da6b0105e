/*
 * Builds a WinForms dialog with a dark caption band, a tree view beside an empty sunken panel, and
 * Advanced, OK and Cancel buttons. The constructor keeps the computer and credentials it is given,
 * starts an empty attribute table map, and replaces the designer's placeholder captions with
 * localized strings.
 */
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common {
    /// <summary>
    /// Dialog that allows you to select a user in LDAP. (similar to AD "Select user" dialog)
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class frmLDAPSelectUsers : Form {

        IComputer _computer;
        ILdapCredentials _credentials;
        /// <summary>
        /// Starts empty in the constructor; entries are kept in key order.
        /// </summary>
        SortedDictionary<string, DataTable> _attributeList;

        private System.ComponentModel.IContainer components;
        private WinPanel winPanel1;
        private WinPanel winPanel2;
        private WinButton btnOK;
        private WinButton btnCancel;
        private Panel panelDesc;
        private Label lblTitleDesc;
        private Label lblTitle;
        private PictureBox picCaption;
        private Panel panelCaption_sep2;
        private Panel panelCaption_sep1;
        private WinPanel winPanel4;
        private ImageList imageListLocation;
        private SplitContainer splitContainer1;
        private SmartTreeView smartTreeView1;
        private WinButton btnAdvanced;

        /// <summary>
        /// Initializes the form
        /// </summary>
        /// <param name="computer">Computer</param>
        /// <param name="credentials">Credentials</param>
        public frmLDAPSelectUsers(IComputer computer, ILdapCredentials credentials) {
            // Must run first, because the labels and buttons assigned below are null until
            // InitializeComponent creates them.
            InitializeComponent();
            _computer = computer;
            _credentials = credentials;
            _attributeList = new SortedDictionary<string, DataTable>();
            
            // The Advanced button is not set here and keeps its designer text.
            this.Text = ResourceUtils.GetString("FRMLDAPQUERY_CAPTION");
            lblTitle.Text = ResourceUtils.GetString("FRMLDAPQUERY_TITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("FRMLDAPQUERY_TITLEDESC");
            btnOK.Text = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
        }

        /// <summary>
        /// The container holds the tree view and image list, which are constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Enter triggers btnOK and Esc triggers btnCancel, whose Cancel result closes the dialog.
        /// panelDesc is added last, so it docks topmost, then the 4-pixel winPanel4, then winPanel1
        /// fills the rest.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLDAPSelectUsers));
            this.winPanel1 = new WinPanel();
            this.splitContainer1 = new SplitContainer();
            this.smartTreeView1 = new SmartTreeView(this.components);
            this.winPanel2 = new WinPanel();
            this.btnAdvanced = new WinButton();
            this.btnOK = new WinButton();
            this.btnCancel = new WinButton();
            this.panelDesc = new Panel();
            this.lblTitleDesc = new Label();
            this.lblTitle = new Label();
            this.picCaption = new PictureBox();
            this.panelCaption_sep2 = new Panel();
            this.panelCaption_sep1 = new Panel();
            this.winPanel4 = new WinPanel();
            this.imageListLocation = new ImageList(this.components);
            this.winPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartTreeView1)).BeginInit();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.splitContainer1);
            this.winPanel1.Controls.Add(this.btnAdvanced);
            this.winPanel1.Controls.Add(this.btnOK);
            this.winPanel1.Controls.Add(this.btnCancel);
            this.winPanel1.Dock = DockStyle.Fill;
            this.winPanel1.Location = new Point(0, 44);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new Size(647, 384);
            this.winPanel1.TabIndex = 1;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsXP;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.splitContainer1.Location = new Point(3, 6);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.smartTreeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.winPanel2);
            this.splitContainer1.Size = new Size(641, 346);
            this.splitContainer1.SplitterDistance = 299;
            this.splitContainer1.TabIndex = 15;
            // 
            // smartTreeView1
            // 
            this.smartTreeView1.Dock = DockStyle.Fill;
            this.smartTreeView1.Location = new Point(0, 0);
            this.smartTreeView1.Name = "smartTreeView1";
            this.smartTreeView1.Size = new Size(299, 346);
            this.smartTreeView1.TabIndex = 0;
            this.smartTreeView1.Text = "smartTreeView1";
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = EnhancedBorderStyle.Sunken;
            this.winPanel2.Dock = DockStyle.Fill;
            this.winPanel2.Location = new Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new Size(338, 346);
            this.winPanel2.TabIndex = 5;
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAdvanced.Location = new Point(3, 358);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new Size(79, 23);
            this.btnAdvanced.TabIndex = 14;
            this.btnAdvanced.Text = "Advanced...";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new Point(480, 358);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(79, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(565, 358);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = Color.FromArgb(15, 48, 99);
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = DockStyle.Top;
            this.panelDesc.Location = new Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new Size(647, 40);
            this.panelDesc.TabIndex = 7;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = DockStyle.Top;
            this.lblTitleDesc.ForeColor = Color.White;
            this.lblTitleDesc.Location = new Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new Size(615, 16);
            this.lblTitleDesc.TabIndex = 10;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(615, 20);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = DockStyle.Left;
            this.picCaption.Image = ((Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new Size(32, 38);
            this.picCaption.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = DockStyle.Bottom;
            this.panelCaption_sep2.Location = new Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new Size(647, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = Color.White;
            this.panelCaption_sep1.Dock = DockStyle.Bottom;
            this.panelCaption_sep1.Location = new Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new Size(647, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // winPanel4
            // 
            this.winPanel4.Dock = DockStyle.Top;
            this.winPanel4.Location = new Point(0, 40);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new Size(647, 4);
            this.winPanel4.TabIndex = 8;
            // 
            // imageListLocation
            // 
            this.imageListLocation.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListLocation.ImageStream")));
            this.imageListLocation.TransparentColor = Color.Magenta;
            this.imageListLocation.Images.SetKeyName(0, "ActiveDirectory_16_mask.bmp");
            this.imageListLocation.Images.SetKeyName(1, "Folder 1.bmp");
            // 
            // frmLDAPSelectUsers
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(647, 443);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.winPanel4);
            this.Controls.Add(this.panelDesc);
            this.Font = new Font("Tahoma", 8.25F);
            this.MinimizeBox = false;
            this.Name = "frmLDAPSelectUsers";
            this.Padding = new Padding(0, 0, 0, 15);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "LDAP query";
            this.winPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smartTreeView1)).EndInit();
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
