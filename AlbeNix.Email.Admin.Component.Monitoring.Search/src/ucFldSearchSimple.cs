/*
 * Provides a search panel that collects monitoring-folder search criteria and hands them to a
 * caller. The user chooses between all folders and one folder picked through a dialog, can include
 * sub-folders, and types free text. Pressing Enter in the text box raises SearchEvent when the
 * text is not blank, and the caller then reads the Options property, which builds a fresh options
 * object from the current control state. The chosen folder lives only in txtFolder.Tag, so
 * btnFolder_Click must have succeeded for a folder id to be returned.
 */
using System.ComponentModel;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucFldSearchSimple : System.Windows.Forms.UserControl
	{
        private Xceed.Editors.WinCheckBox chkFolderRecursive;
        private Xceed.Editors.WinTextBox txtFolder;
        private Xceed.Editors.WinButton btnFolder;
        private Xceed.Editors.WinPanel panelSelFolder;
        private Xceed.Editors.WinPanel winPanel6;
        private System.Windows.Forms.RadioButton radioSelFolders;
        private System.Windows.Forms.RadioButton radioAllFolders;

        /// <summary>
        /// Installation context, used only to locate the folders component when browsing.
        /// </summary>
        QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailFolder Folder;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelAdvSearchTop;
        private System.Windows.Forms.Panel panel5;
        private Xceed.Editors.WinTextBox txtFind;
        private System.Windows.Forms.Label lblFind;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A public delegate field rather than an event, so the caller can also assign it directly.
        /// </summary>
        public System.EventHandler SearchEvent;


        public ucFldSearchSimple( QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailFolder Folder )
		{
			// Must run first, since every control touched below is created here.
			InitializeComponent();

            QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

            this.Folder = Folder;

            radioAllFolders.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_RADIOALLFOLDERS");
            radioSelFolders.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_RADIOSELFOLDERS");
            btnFolder.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_BROWSE");
            chkFolderRecursive.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_CHKSEARCHRECURSIVE");
            lblFind.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLFREETEXT");
            // Hooked on the inner TextBoxArea, which receives the keystrokes, not on the
            // WinTextBox wrapper.
            txtFind.TextBoxArea.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtFind_KeyDown );

            // Called after lblFind.Text is set, so it works with the localized text rather than
            // the designer default.
            QuariTo.AlbeNix.Email.Resources.FontUtils.EnsureControlWidth( lblFind );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelSelFolder = new Xceed.Editors.WinPanel();
            this.chkFolderRecursive = new Xceed.Editors.WinCheckBox();
            this.txtFolder = new Xceed.Editors.WinTextBox();
            this.btnFolder = new Xceed.Editors.WinButton();
            this.winPanel6 = new Xceed.Editors.WinPanel();
            this.radioSelFolders = new System.Windows.Forms.RadioButton();
            this.radioAllFolders = new System.Windows.Forms.RadioButton();
            this.panelAdvSearchTop = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtFind = new Xceed.Editors.WinTextBox();
            this.lblFind = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelSelFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
            this.txtFolder.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelLeft);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 88);
            this.panel1.TabIndex = 1;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.panelSelFolder);
            this.panelLeft.Controls.Add(this.radioSelFolders);
            this.panelLeft.Controls.Add(this.radioAllFolders);
            this.panelLeft.Controls.Add(this.panelAdvSearchTop);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(300, 88);
            this.panelLeft.TabIndex = 1;
            // 
            // panelSelFolder
            // 
            this.panelSelFolder.Controls.Add(this.chkFolderRecursive);
            this.panelSelFolder.Controls.Add(this.txtFolder);
            this.panelSelFolder.Controls.Add(this.winPanel6);
            this.panelSelFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelFolder.Enabled = false;
            this.panelSelFolder.Location = new System.Drawing.Point(0, 44);
            this.panelSelFolder.Name = "panelSelFolder";
            this.panelSelFolder.Size = new System.Drawing.Size(300, 42);
            this.panelSelFolder.TabIndex = 3;
            this.panelSelFolder.UIStyle = Xceed.UI.UIStyle.Office2013;
            // 
            // chkFolderRecursive
            // 
            this.chkFolderRecursive.Checked = false;
            this.chkFolderRecursive.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkFolderRecursive.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFolderRecursive.Location = new System.Drawing.Point(16, 20);
            this.chkFolderRecursive.Name = "chkFolderRecursive";
            this.chkFolderRecursive.Size = new System.Drawing.Size(284, 20);
            this.chkFolderRecursive.TabIndex = 91;
            this.chkFolderRecursive.Text = "search sub-folders";
            this.chkFolderRecursive.UIStyle = Xceed.UI.UIStyle.Office2013;
            // 
            // txtFolder
            // 
            this.txtFolder.Controls.Add(this.txtFolder.TextBoxArea);
            this.txtFolder.Controls.Add(this.btnFolder);
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFolder.DropDownButton = null;
            this.txtFolder.Location = new System.Drawing.Point(16, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(284, 20);
            this.txtFolder.TabIndex = 90;
            this.txtFolder.TextBoxArea.Name = "";
            this.txtFolder.TextBoxArea.ReadOnly = true;
            this.txtFolder.TextBoxArea.TabIndex = 0;
            this.txtFolder.TextBoxArea.TabStop = false;
            this.txtFolder.UIStyle = Xceed.UI.UIStyle.Office2013;
            // 
            // btnFolder
            // 
            this.btnFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFolder.Location = new System.Drawing.Point(258, 0);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(24, 18);
            this.btnFolder.TabIndex = 1;
            this.btnFolder.Text = "...";
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // winPanel6
            // 
            this.winPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel6.Location = new System.Drawing.Point(0, 0);
            this.winPanel6.Name = "winPanel6";
            this.winPanel6.Size = new System.Drawing.Size(16, 42);
            this.winPanel6.TabIndex = 89;
            // 
            // radioSelFolders
            // 
            this.radioSelFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioSelFolders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioSelFolders.Location = new System.Drawing.Point(0, 26);
            this.radioSelFolders.Name = "radioSelFolders";
            this.radioSelFolders.Size = new System.Drawing.Size(300, 18);
            this.radioSelFolders.TabIndex = 2;
            this.radioSelFolders.Text = "selected folder:";
            this.radioSelFolders.CheckedChanged += new System.EventHandler(this.radioSelFolders_CheckedChanged);
            // 
            // radioAllFolders
            // 
            this.radioAllFolders.Checked = true;
            this.radioAllFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioAllFolders.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioAllFolders.Location = new System.Drawing.Point(0, 8);
            this.radioAllFolders.Name = "radioAllFolders";
            this.radioAllFolders.Size = new System.Drawing.Size(300, 18);
            this.radioAllFolders.TabIndex = 1;
            this.radioAllFolders.TabStop = true;
            this.radioAllFolders.Text = "all folders";
            // 
            // panelAdvSearchTop
            // 
            this.panelAdvSearchTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdvSearchTop.Location = new System.Drawing.Point(0, 0);
            this.panelAdvSearchTop.Name = "panelAdvSearchTop";
            this.panelAdvSearchTop.Size = new System.Drawing.Size(300, 8);
            this.panelAdvSearchTop.TabIndex = 100;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtFind);
            this.panel5.Controls.Add(this.lblFind);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 88);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(700, 20);
            this.panel5.TabIndex = 109;
            // 
            // txtFind
            // 
            this.txtFind.Controls.Add(this.txtFind.TextBoxArea);
            this.txtFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFind.DropDownButton = null;
            this.txtFind.Location = new System.Drawing.Point(48, 0);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(652, 20);
            this.txtFind.TabIndex = 100;
            this.txtFind.TextBoxArea.Name = "";
            this.txtFind.TextBoxArea.SelectOnFocus = true;
            this.txtFind.TextBoxArea.TabIndex = 0;
            this.txtFind.UIStyle = Xceed.UI.UIStyle.Office2013;
            // 
            // lblFind
            // 
            this.lblFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFind.Location = new System.Drawing.Point(0, 0);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(48, 20);
            this.lblFind.TabIndex = 99;
            this.lblFind.Text = "from:";
            this.lblFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucFldSearchSimple
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(300, 110);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucFldSearchSimple";
            this.Size = new System.Drawing.Size(700, 112);
            this.panel1.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelSelFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
            this.txtFolder.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFind)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region Event Handlers

        private void radioSelFolders_CheckedChanged(object sender, System.EventArgs e)
        {
            // panelSelFolder starts disabled because radioAllFolders is checked by default, and
            // this keeps it in step with the radio choice.
            panelSelFolder.Enabled = ( radioSelFolders.Checked );
        }
        private void btnFolder_Click( object sender, System.EventArgs e )
        {
            // The dialog needs the installation and parent folder of the folders component, looked
            // up by its assembly name.
            QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent Component = 
                Folder.Component.Installation.GetComponent( "AlbeNix.Email.Admin.Component.Monitoring.Folders.dll" );

            if( Component == null )
            {
                // this should never happen!
                throw new System.Exception( "Monitoring folder component not found" );
            }

            using( QuariTo.AlbeNix.Email.Admin.Common.frmMoveToMonitoringFolder frm = 
                       new Common.frmMoveToMonitoringFolder( Component.Installation, Component.ParentFolder, false ) )
            {
                // Owned by the containing form so the dialog stays modal to it; on cancel the
                // previous choice is kept.
                if( frm.ShowDialog( this.FindForm() ) == System.Windows.Forms.DialogResult.OK )
                {
                    this.txtFolder.Text = frm.DestinationFolder.FolderTree;
                    // Options reads the folder from Tag, while Text holds only its tree path for
                    // display.
                    this.txtFolder.Tag  = frm.DestinationFolder;
                }
            }
        }

        private void txtFind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Whitespace-only text is ignored, but Options returns the text untrimmed.
            if( e.KeyCode == System.Windows.Forms.Keys.Return &&
                this.txtFind.TextBoxArea.Text.Trim().Length > 0 )
            {
                if( SearchEvent != null )
                {
                    SearchEvent( this, new System.EventArgs() );
                }
            }
        }
        #endregion

        #region Public Interface
        public QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderSearchOptions Options
        {
            get
            {
                QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderSearchOptions searchoptions = new QuariTo.AlbeNix.Email.Data.Common.MonitoringFolderSearchOptions();
                
                // Type is set to ALL_FOLDERS in every case, so the folder choice reaches callers
                // only through MonitoringFolderId.
                searchoptions.Type = QuariTo.AlbeNix.Email.Data.Common.MonitoringFolderSearchTypeEnum.ALL_FOLDERS;
                // Null when "all folders" is selected or no folder was ever chosen. For example,
                // with the selected-folder radio on, a folder picked, and its Id 42, the value is
                // 42.
                searchoptions.MonitoringFolderId  = ( radioAllFolders.Checked || this.txtFolder.Tag == null ) ? 
                                                    (int?)null : ( this.txtFolder.Tag as QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolder ).Id;
                searchoptions.SearchSubFolders    = this.chkFolderRecursive.Checked;
                searchoptions.FreeText            = this.txtFind.Text;

                return searchoptions;
            }
        }
        #endregion

    }
}
