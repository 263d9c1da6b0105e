/*
 * Shows a modal dialog where the user picks a destination folder for moving messages out of a
 * source folder. The constructor copies the folder nodes under the source folder's parent node
 * into its own tree view and selects the first top-level entry. Changing the selection swaps the
 * node icons, enables OK, and enables New only when the current user owns the selected folder. OK
 * rejects the source folder itself and, when asked to, any folder the user cannot create in;
 * otherwise it closes with DialogResult.OK, and callers then read DestinationFolder. Each handler
 * catches its exceptions and shows them in an error dialog instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.UI;

using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI.Controls.TreeView;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
  public class frmMoveToFolder : System.Windows.Forms.Form
  {
		private System.Windows.Forms.Panel panelClient;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelCaption_sep1;
    private System.Windows.Forms.Panel panelCaption_sep2;
    private System.Windows.Forms.Panel panelDesc;
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.ImageList imagelistItems;
    private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
    private Xceed.Editors.WinPanel panelButtons;
    private Xceed.Editors.WinButton btnOK;
    private System.Windows.Forms.Panel panelButtonsSep1;
    private Xceed.Editors.WinButton btnCancel;
    private Xceed.Editors.WinButton btnHelp;
    private Xceed.Editors.WinPanel panelButtonsTop1;  
    private System.Windows.Forms.Panel panelButtonsTop2;    

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblTitleDesc;
    private System.Windows.Forms.Label lblTitle;
    private WinPanel winPanel2;
    private System.Windows.Forms.Label lblItems;
    private WinButton btnNew;
    private ToolTip toolTip;

		/// <summary>
		/// Holds the node whose icon was switched to the selected image, so the next selection
		/// change can set it back to index 0.
		/// </summary>
		private Xceed.SmartUI.Controls.TreeView.Node _lastItemSelected;
    private IAlbeNixEmailInstallation _installation;
    private IAlbeNixEmailFolder _folder;
    /// <summary>
    /// When false, OK skips the create-permission lookup on the destination folder.
    /// </summary>
    private bool _checkDestinationCreatePermission = true;

    /// <summary>
    /// Any failure is shown in an error dialog and not rethrown, so the caller still receives a
    /// form, possibly only partly set up.
    /// </summary>
    public frmMoveToFolder(IAlbeNixEmailFolder folder, bool CheckDestinationCreatePermission)
    {      	 
      try
      {
  			InitializeComponent();
		  	
  			FontUtils.UpdateFont(this);      	

  			// Restores a previously saved window size; Dispose saves it again.
  			LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        _folder = folder;   
        // The installation supplies the permission table and the current user's Id for the later
        // permission checks.
        _installation = (IAlbeNixEmailInstallation)_folder.Installation;
        _checkDestinationCreatePermission = CheckDestinationCreatePermission;

        this.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_CAPTION");
        lblTitle.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_TITLE");
        lblTitleDesc.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_TITLEDESC");
        
        lblItems.Text = ResourceUtils.GetString("FRM_MOVETOFOLDER_LBLFOLDERS");

        btnNew.Text = ResourceUtils.GetString("BTN_NEW");
        toolTip.SetToolTip(btnNew, ResourceUtils.GetString("FRM_MOVETOFOLDER_TOOLTIP_NEWITEM"));
        btnOK.Text = ResourceUtils.GetString("BTN_OK");
        btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
        btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

        // Passing null preselects nothing while filling, so the first top-level item is chosen
        // below; on an empty tree nothing is selected and DestinationFolder stays null.
        FillFolderList(null);

        if (treeviewItems.Items.Count > 0)
  				treeviewItems.SelectedItem = treeviewItems.Items[0];
      }
      catch(Exception e)
      {              
        frmException frm = new frmException(e);
        frm.ShowDialog();
      }
    }

    protected override void Dispose( bool disposing )
    {
      try
      {  
        if( disposing )
        {
          // The size is saved only on a managed dispose, pairing with LoadControlSize in the
          // constructor.
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

          if (components != null) 
          {
            components.Dispose();
          }
        }
        
        base.Dispose( disposing );
      }
      catch(Exception e)
      {              
        frmException frm = new frmException(e);
        frm.ShowDialog();
      }
    }

    
    /// <summary>
    /// Gets the folder to where the selected email messages will be moved. Null is
    /// returned if no folder has been selected.
    /// </summary>
    public IAlbeNixEmailFolder DestinationFolder
    {
      get
      {
				// CreateChildNodes only adds nodes whose Tag is an IAlbeNixEmailFolder, so this
				// cast holds for every node in this tree.
				if (treeviewItems.SelectedItem != null)
					return (IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag;
				else
					return null;				
      }
    }

    private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
    {
      try
      {
				// Puts the previous node back to the unselected icon before the new one gets image
				// 1.
				if (_lastItemSelected != null)
					_lastItemSelected.ImageIndex = 0;

				if (treeviewItems.SelectedItem != null)
					treeviewItems.SelectedItem.ImageIndex = 1;

				_lastItemSelected = (Node)treeviewItems.SelectedItem;

        btnOK.Enabled = !(treeviewItems.SelectedItem == null);
				// New starts disabled and is re-enabled only if the lookup below reports Owner for
				// the current user.
				btnNew.Enabled = false;

				if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
				{
					// The permission is looked up again on every selection change; the using block
					// disposes the table right after the lookup.
					using (TableAdminPermission tablePermission = new TableAdminPermission(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
					{
					  ISimpleAdminPermission permission = tablePermission.GetAdminPermissionsByFolderIDAndAdminUserId((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id, _installation.User.Id, AdminPermissionOptionsEnum.None);
						btnNew.Enabled = permission.Owner;
					}
				}
      }
      catch(Exception exc)
      {              
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (DestinationFolder != null)
        {
          // Source and destination are compared by Id rather than by reference, so two different
          // objects for the same folder are still rejected.
          if (_folder.Id == DestinationFolder.Id)
          { 
            MessageBox.Show(this, ResourceUtils.GetString("FRM_MOVETOFOLDER_VALIDATION_SOURCEANDDESTINATIONSAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return; 
          }
          
          // Skipped when the constructor received false; otherwise a destination without Create
          // permission keeps the dialog open.
          if (_checkDestinationCreatePermission) 
          {            
            using (TableAdminPermission tablePermission = new TableAdminPermission(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
              ISimpleAdminPermission permission = tablePermission.GetAdminPermissionsByFolderIDAndAdminUserId(DestinationFolder.Id, _installation.User.Id, AdminPermissionOptionsEnum.None);
              if (permission.Create == false)
              {
                MessageBox.Show(
                  this, 
                  ResourceUtils.GetString("FRM_MOVETOFOLDER_VALIDATION_NOCREATERIGHT", DestinationFolder.Name), 
                  ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
                  MessageBoxButtons.OK, 
                  MessageBoxIcon.Error);
              
                return;
              }
            }
          }

          // DialogResult is set before Close so the caller of ShowDialog sees OK.
          this.DialogResult = DialogResult.OK;
          this.Close();
        }
      }
      catch(Exception exc)
      {              
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }
    
    private void btnNew_Click(object sender, System.EventArgs e)
    {
      try
      {
	      if (treeviewItems.SelectedItem != null)
        {
					if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
					{
            // The new-folder dialog is opened on the selected folder with this form as owner; a
            // null result means nothing was created and the tree is left as is.
            IAlbeNixEmailFolder folder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(this, false);
            
            // Rebuilds the whole tree so the new folder appears, and selects it.
            if (folder != null)
              FillFolderList(folder);
					}
        }
      }
      catch(Exception exc)
      {              
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }

    private void FillFolderList(IAlbeNixEmailFolder selectedFolder)
    {
      try
      {       
				// Roots are the children of the source folder's parent node, so the list shows the
				// source folder, its siblings and their subfolders.
				treeviewItems.Items.Clear();

        foreach (Node item in _folder.Component.ParentNode.Items)
        {
          CreateChildNodes(item, null, selectedFolder);
        }
			}
      catch(Exception e)
      {              
        frmException frm = new frmException(e);
        frm.ShowDialog();
      }
    }

		/// <summary>
		/// Recursively copies one source node and its children into the dialog's tree. A node whose
		/// Tag is not a folder is dropped together with its whole subtree: if folder A has a
		/// non-folder child B, which has a folder child C, then only A is shown.
		/// </summary>
		private void CreateChildNodes(Node CurrentNode, Node ParentNode, IAlbeNixEmailFolder selectedFolder)
		{
			try
			{ 
				if (CurrentNode.Tag is IAlbeNixEmailFolder)
				{
					Node node = new Node();
					node.UseMnemonic = false;
					node.Text = CurrentNode.Text;
					node.Tag = CurrentNode.Tag;
					node.ImageIndex = 0;
					// Every copied node gets the double-click handler, which runs the OK logic.
					node.DoubleClick += new EventHandler(this.newNode_DoubleClick);

   				if (ParentNode == null)
           	treeviewItems.Items.Add(node);
					else 
					ParentNode.Items.Add(node);

					// Matching is done by Id, so the folder returned by the new-folder dialog is
					// found even as a different object.
					if (selectedFolder != null)
          {
            if (selectedFolder.Id == (CurrentNode.Tag as IAlbeNixEmailFolder).Id)
              treeviewItems.SelectedItem = node;
          }

					foreach(Node item in CurrentNode.Items)
					{
					  CreateChildNodes(item, node, selectedFolder);
					}
        }
      }
			catch(Exception ex)
			{              
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		} 
    
		/// <summary>
		/// Handles the double click of a folder node for user interaction.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void newNode_DoubleClick(Object sender, EventArgs e)
		{
      // Goes through the same checks as the OK button, so a double-click on an invalid folder only
      // shows the error.
      btnOK_Click(sender, e);
    }

    private void btnHelp_Click(object sender, System.EventArgs e)
    {
      HelpUtils.ShowHelp(this, "SelectFolder.htm");
    }

    #region Windows Form Designer generated code
  
     /// <summary>
     /// Builds the layout: a header panel docked at the top, and a client panel holding the title
     /// row with the New button, the tree, and the button bar. Enter triggers OK through
     /// AcceptButton, while Cancel closes the form through CancelButton and its own DialogResult,
     /// with no checks. The placeholder texts set here are replaced by resource strings in the
     /// constructor.
     /// </summary>
     private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMoveToFolder));
      this.panelDesc = new System.Windows.Forms.Panel();
      this.lblTitleDesc = new System.Windows.Forms.Label();
      this.lblTitle = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelCaption_sep1 = new System.Windows.Forms.Panel();
      this.panelCaption_sep2 = new System.Windows.Forms.Panel();
      this.panelClient = new System.Windows.Forms.Panel();
      this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
      this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
      this.panel1 = new System.Windows.Forms.Panel();
      this.panelButtons = new Xceed.Editors.WinPanel();
      this.btnOK = new Xceed.Editors.WinButton();
      this.panelButtonsSep1 = new System.Windows.Forms.Panel();
      this.btnCancel = new Xceed.Editors.WinButton();
      this.btnHelp = new Xceed.Editors.WinButton();
      this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
      this.panelButtonsTop2 = new System.Windows.Forms.Panel();
      this.winPanel2 = new Xceed.Editors.WinPanel();
      this.lblItems = new System.Windows.Forms.Label();
      this.btnNew = new Xceed.Editors.WinButton();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.panelDesc.SuspendLayout();
      this.panelClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
      this.panelButtons.SuspendLayout();
      this.winPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelDesc
      // 
      this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
      this.panelDesc.Controls.Add(this.lblTitleDesc);
      this.panelDesc.Controls.Add(this.lblTitle);
      this.panelDesc.Controls.Add(this.picCaption);
      this.panelDesc.Controls.Add(this.panelCaption_sep1);
      this.panelDesc.Controls.Add(this.panelCaption_sep2);
      this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelDesc.Location = new System.Drawing.Point(0, 0);
      this.panelDesc.Name = "panelDesc";
      this.panelDesc.Size = new System.Drawing.Size(360, 40);
      this.panelDesc.TabIndex = 5;
      // 
      // lblTitleDesc
      // 
      this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
      this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
      this.lblTitleDesc.Name = "lblTitleDesc";
      this.lblTitleDesc.Size = new System.Drawing.Size(328, 16);
      this.lblTitleDesc.TabIndex = 42;
      this.lblTitleDesc.Text = "[description]";
      // 
      // lblTitle
      // 
      this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblTitle.ForeColor = System.Drawing.Color.White;
      this.lblTitle.Location = new System.Drawing.Point(32, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(328, 20);
      this.lblTitle.TabIndex = 43;
      this.lblTitle.Text = "[PROPERTIES CAPTION]";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblTitle.UseMnemonic = false;
      // 
      // picCaption
      // 
      this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(0, 0);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(32, 38);
      this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picCaption.TabIndex = 0;
      this.picCaption.TabStop = false;
      // 
      // panelCaption_sep1
      // 
      this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelCaption_sep1.Location = new System.Drawing.Point(0, 38);
      this.panelCaption_sep1.Name = "panelCaption_sep1";
      this.panelCaption_sep1.Size = new System.Drawing.Size(360, 1);
      this.panelCaption_sep1.TabIndex = 2;
      // 
      // panelCaption_sep2
      // 
      this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
      this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
      this.panelCaption_sep2.Name = "panelCaption_sep2";
      this.panelCaption_sep2.Size = new System.Drawing.Size(360, 1);
      this.panelCaption_sep2.TabIndex = 3;
      // 
      // panelClient
      // 
      this.panelClient.Controls.Add(this.treeviewItems);
      this.panelClient.Controls.Add(this.panel1);
      this.panelClient.Controls.Add(this.panelButtons);
      this.panelClient.Controls.Add(this.winPanel2);
      this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelClient.DockPadding.Left = 10;
      this.panelClient.DockPadding.Right = 10;
      this.panelClient.DockPadding.Top = 10;
      this.panelClient.Location = new System.Drawing.Point(0, 40);
      this.panelClient.Name = "panelClient";
      this.panelClient.Size = new System.Drawing.Size(360, 282);
      this.panelClient.TabIndex = 6;
      // 
      // treeviewItems
      // 
      this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeviewItems.ItemsImageList = this.imagelistItems;
      this.treeviewItems.Location = new System.Drawing.Point(10, 31);
      this.treeviewItems.Name = "treeviewItems";
      this.treeviewItems.Size = new System.Drawing.Size(340, 218);
      this.treeviewItems.TabIndex = 21;
      this.treeviewItems.Text = "treeviewItems";
      this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
      // 
      // imagelistItems
      // 
      this.imagelistItems.ImageSize = new System.Drawing.Size(16, 16);
      this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
      this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(10, 249);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(340, 4);
      this.panel1.TabIndex = 23;
      // 
      // panelButtons
      // 
      this.panelButtons.Controls.Add(this.btnOK);
      this.panelButtons.Controls.Add(this.panelButtonsSep1);
      this.panelButtons.Controls.Add(this.btnCancel);
      this.panelButtons.Controls.Add(this.btnHelp);
      this.panelButtons.Controls.Add(this.panelButtonsTop1);
      this.panelButtons.Controls.Add(this.panelButtonsTop2);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelButtons.Location = new System.Drawing.Point(10, 253);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(340, 29);
      this.panelButtons.TabIndex = 22;
      this.panelButtons.UIStyle = Xceed.UI.UIStyle.KeepCurrent;
      // 
      // btnOK
      // 
      this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnOK.Location = new System.Drawing.Point(152, 5);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(92, 24);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "BTN_OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // panelButtonsSep1
      // 
      this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelButtonsSep1.Location = new System.Drawing.Point(244, 5);
      this.panelButtonsSep1.Name = "panelButtonsSep1";
      this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
      this.panelButtonsSep1.TabIndex = 4;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnCancel.Location = new System.Drawing.Point(248, 5);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(92, 24);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "BTN_CANCEL";
      // 
      // btnHelp
      // 
      this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnHelp.Location = new System.Drawing.Point(0, 5);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(92, 24);
      this.btnHelp.TabIndex = 2;
      this.btnHelp.Text = "BTN_HELP";
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // panelButtonsTop1
      // 
      this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
      this.panelButtonsTop1.Name = "panelButtonsTop1";
      this.panelButtonsTop1.Size = new System.Drawing.Size(340, 4);
      this.panelButtonsTop1.TabIndex = 0;
      // 
      // panelButtonsTop2
      // 
      this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
      this.panelButtonsTop2.Name = "panelButtonsTop2";
      this.panelButtonsTop2.Size = new System.Drawing.Size(340, 1);
      this.panelButtonsTop2.TabIndex = 1;
      // 
      // winPanel2
      // 
      this.winPanel2.Controls.Add(this.lblItems);
      this.winPanel2.Controls.Add(this.btnNew);
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel2.Location = new System.Drawing.Point(10, 10);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Size = new System.Drawing.Size(340, 21);
      this.winPanel2.TabIndex = 24;
      this.winPanel2.UIStyle = Xceed.UI.UIStyle.KeepCurrent;
      // 
      // lblItems
      // 
      this.lblItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblItems.Location = new System.Drawing.Point(0, 0);
      this.lblItems.Name = "lblItems";
      this.lblItems.Size = new System.Drawing.Size(260, 21);
      this.lblItems.TabIndex = 11;
      this.lblItems.Text = "folders:";
      this.lblItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnNew
      // 
      this.btnNew.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
      this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnNew.Location = new System.Drawing.Point(260, 0);
      this.btnNew.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(80, 21);
      this.btnNew.TabIndex = 1;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // frmMoveToFolder
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(360, 337);
      this.ControlBox = false;
      this.Controls.Add(this.panelClient);
      this.Controls.Add(this.panelDesc);
      this.DockPadding.Bottom = 15;
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(320, 270);
      this.Name = "frmMoveToFolder";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "FRM_NEWFOLDER_CAPTION";
      this.panelDesc.ResumeLayout(false);
      this.panelClient.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.winPanel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
