/*
 * A modal dialog that lets the current user pick a destination folder from a tree copied from the
 * folder component's parent node. The constructor builds the tree with FillFolderList and selects
 * the first root. Each selection change swaps the node icons and enables New only when the user
 * owns the selected folder. OK, or a double-click on a node, can first check the Create right on
 * the selected folder, then closes with DialogResult.OK, and callers read DestinationFolder
 * afterwards. Creating a subfolder rebuilds the whole tree and reselects the new folder by Id.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.TreeView;
using System.Reflection;
using Xceed.UI;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  /// <summary>
  /// Summary description for frmSelectAdminFolder.
  /// </summary>
  public class frmSelectAdminFolder : System.Windows.Forms.Form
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
    private Xceed.Editors.WinPanel winPanel2;
    private System.Windows.Forms.Label lblItems;
    private Xceed.Editors.WinButton btnNew;
    private System.Windows.Forms.ToolTip toolTip;

    /// <summary>
    /// Node whose icon was set to index 1 by the last selection change, kept so the next change can
    /// reset it to index 0.
    /// </summary>
    private Node _lastItemSelected;
    /// <summary>
    /// Installation taken from the folder passed in, used for permission lookups and for the
    /// current user's Id.
    /// </summary>
    private IAlbeNixEmailInstallation _installation;
    /// <summary>
    /// Folder whose component's parent node supplies the root items of the tree.
    /// </summary>
    private IAlbeNixEmailFolder _folder;
    /// <summary>
    /// When true, OK refuses a folder on which the current user lacks the Create right.
    /// </summary>
    private bool _checkDestinationCreatePermission = true;

    /// <summary>
    /// A null folder, or an Installation that isn't an IAlbeNixEmailInstallation, throws here and
    /// is only shown in frmException, leaving the form partly set up.
    /// </summary>
    public frmSelectAdminFolder(IAlbeNixEmailFolder folder, bool CheckDestinationCreatePermission)
    {
      try
      {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont( this );
        // Restores a saved size for this form; Dispose saves it back.
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        _folder = folder;
        _installation= (IAlbeNixEmailInstallation) folder.Installation;
        _checkDestinationCreatePermission = CheckDestinationCreatePermission;

        this.Text              = ResourceUtils.GetString("FRM_SELECTMONITORINGFOLDER_CAPTION");
        lblTitle.Text          = ResourceUtils.GetString("FRM_SELECTMONITORINGFOLDER_TITLE");
        lblTitleDesc.Text      = ResourceUtils.GetString("FRM_SELECTMONITORINGFOLDER_TITLEDESC");

        lblItems.Text = ResourceUtils.GetString("FRM_SELECTMONITORINGFOLDER_LBLFOLDERS");
        btnNew.Text = ResourceUtils.GetString("BTN_NEW");        
        toolTip.SetToolTip(btnNew, ResourceUtils.GetString("FRM_SELECTMONITORINGFOLDER_TOOLTIP_NEWITEM"));        

        btnOK.Text             = ResourceUtils.GetString("BTN_OK");
        btnCancel.Text         = ResourceUtils.GetString("BTN_CANCEL");
        btnHelp.Text           = ResourceUtils.GetString("BTN_HELP");        

        // Null means no folder is preselected during the build; the first root is selected instead
        // so OK has a folder to return when the tree isn't empty.
        FillFolderList(null);

        if (treeviewItems.Items.Count > 0)
        {
          treeviewItems.SelectedItem = treeviewItems.Items[0];
        }
      }
      catch (Exception ex)
      {
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      try
      {
        if( disposing )
        {
          // The size is saved only on explicit disposal, before the components are released.
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
          if(components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose( disposing );
      }
      catch (Exception ex)
      {
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }

    /// <summary>
    /// Null when nothing is selected, and also when the selected node's Tag isn't a folder, because
    /// of the as cast.
    /// </summary>
    public IAlbeNixEmailFolder DestinationFolder
    {
      get
      {
        if (treeviewItems.SelectedItem != null)
        {
          return treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder;        
        }
        return null;
      }
    }

    /// <summary>
    /// Marks the new selection with icon 1 and resets the previous one to icon 0, then sets the
    /// button states.
    /// </summary>
    private void treeviewItems_SelectedItemChanged(object sender, EventArgs e)
    {
      try
      {
        if (_lastItemSelected != null)
        {
          _lastItemSelected.ImageIndex = 0;
        }
        if (treeviewItems.SelectedItem != null)
        {
          treeviewItems.SelectedItem.ImageIndex = 1;
        }
        _lastItemSelected = treeviewItems.SelectedItem as Node;

        // OK depends only on something being selected, while New starts disabled and is enabled
        // below only for a folder the user owns.
        btnOK.Enabled = !(treeviewItems.SelectedItem == null);
        btnNew.Enabled = false;
        if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
        {
          // Permissions are queried again on every selection change; the return inside using still
          // disposes the table.
          using (TableAdminPermission adminPermissions = new TableAdminPermission(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
          {
            ISimpleAdminPermission permission = adminPermissions.GetAdminPermissionsByFolderIDAndAdminUserId((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id, _installation.User.Id, AdminPermissionOptionsEnum.None);
            btnNew.Enabled = permission.Owner;
            return;
          }
        }
      }
      catch (Exception ex)
      {
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      try
      {
        // With no folder selected nothing happens and the dialog stays open.
        if (this.DestinationFolder != null)
        {
          if (_checkDestinationCreatePermission)
          {
            using (TableAdminPermission adminPermissions = new TableAdminPermission(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
              ISimpleAdminPermission permission = adminPermissions.GetAdminPermissionsByFolderIDAndAdminUserId(this.DestinationFolder.Id, _installation.User.Id, AdminPermissionOptionsEnum.None);
              // Without the Create right an error naming the folder is shown and the dialog stays
              // open for another choice.
              if (!permission.Create)
              {
                MessageBox.Show(this, ResourceUtils.GetString("FRM_MOVETOFOLDER_VALIDATION_NOCREATERIGHT", this.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }
            }
          }
          
          // Setting DialogResult before Close is what makes ShowDialog return OK to the caller.
          this.DialogResult = DialogResult.OK;
          this.Close();
        }
      }
      catch (Exception ex)
      {
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
      try
      {        
        if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
        {
          // The new-folder dialog is owned by this form; a null result means no folder was made
          // and the tree is left as it is.
          IAlbeNixEmailFolder newFolder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(this, false);
          if (newFolder != null)
          {
            // The whole tree is rebuilt so the new subfolder appears, and it is selected by
            // matching its Id.
            FillFolderList(newFolder);
          }
        }
      }
      catch (Exception ex)
      {
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }

    private void FillFolderList(IAlbeNixEmailFolder selectedFolder)
    {
      try
      {
        // Clearing first keeps a rebuild, such as the one after New, from duplicating the roots.
        treeviewItems.Items.Clear();
        foreach (Node childNode in _folder.Component.ParentNode.Items)
        {
          this.CreateChildNodes(childNode, null, selectedFolder);          
        }
      }
      catch (Exception ex)
      {
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }
    
    /// <summary>
    /// Copies a folder node and its subtree recursively. A node whose Tag isn't a folder is skipped
    /// along with all its descendants; for example, items A(child B) and X(child folder C), where X
    /// isn't a folder, give only A &gt; B.
    /// </summary>
    private void CreateChildNodes(Node CurrentNode, Node ParentNode, IAlbeNixEmailFolder selectedFolder)
    {
      try
      {
        // add node                
        if (CurrentNode.Tag is IAlbeNixEmailFolder)
        {
          Node node = new Node();
          // Turned off so an ampersand in a folder name is shown as written.
          node.UseMnemonic = false;
          node.Text = CurrentNode.Text;
          node.Tag = CurrentNode.Tag;
          node.ImageIndex = 0;
          // Every copied node gets the handler, so a double-click acts like OK.
          node.DoubleClick += new EventHandler(newNode_DoubleClick);
          if (ParentNode == null)
          {
            treeviewItems.Items.Add(node);
          }
          else
          {
            ParentNode.Items.Add(node);
          }
          // Compared by Id, so a folder object other than the Tag instance still matches.
          if (selectedFolder != null && selectedFolder.Id == (CurrentNode.Tag as IAlbeNixEmailFolder).Id)
          {
            // The node is selected as soon as it is added, before its children are copied.
            treeviewItems.SelectedItem = node;
          }
          foreach (Node childNode in CurrentNode.Items)
          {
            this.CreateChildNodes(childNode, node, selectedFolder);
          }
        }
      }
      catch (Exception ex)
      {
        // Each recursive call has its own catch, so a failure in one subtree is shown and the
        // remaining siblings are still copied.
        frmException frmEx = new frmException(ex);
        frmEx.ShowDialog();
      }
    }

    private void newNode_DoubleClick(object sender, EventArgs e)
    {
      // Goes through the same validation as the OK button.
      this.btnOK_Click(sender, e);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      // Opens the folder selection help topic.
      HelpUtils.ShowHelp(this, "SelectFolder.htm");
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectAdminFolder));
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
      this.panelButtons.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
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
      this.winPanel2.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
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
      // frmSelectAdminFolder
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
      this.Name = "frmSelectAdminFolder";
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
