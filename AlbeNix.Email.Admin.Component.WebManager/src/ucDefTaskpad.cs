/*
 * A Windows Forms taskpad that shows and edits the web manager options, which are kept as one
 * setting record named "PPE_WEB_MANAGER_OPTIONS" holding a link and five flags. UpdateInformation
 * reads that record, or creates it with defaults, and fills the text box and check boxes while
 * Loading is true so the change handlers do not write anything back. After loading, every check
 * box handler and the link's Validating handler reopens the settings table, reads the record
 * again, changes one field and saves the whole record with UpdateSetting. The whitelist and
 * blacklist email boxes each enable or disable their matching domain box. The host calls
 * UpdateSecurity, UpdateToolbar, UpdateContextMenu and PoppingContextMenu to copy this control's
 * hidden toolbar and menu items into its own and to show them by permission.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;

using QuariTo.AlbeNix.Email.Admin.Component.Properties;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Loading, Installation, Permissions, Folder and StatusBarEvent are not declared here, so they
  /// are inherited from ucBaseTaskpad; the handlers below depend on Loading to tell programmatic
  /// changes apart from user edits.
  /// </summary>
  public class ucDefTaskpad : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTaskpad
  {
    /// <summary>
    /// Owns smartToolBar1 and contextMenuBar, which are created with this container, and is
    /// disposed with them in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Panel panelTop;
    internal System.Windows.Forms.Label lblCaption;
    internal System.Windows.Forms.PictureBox picCaption;

    /// <summary>
    /// Hidden bar that is never shown itself; its Items are the tools UpdateToolbar hands to the
    /// host toolbar.
    /// </summary>
    private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolHelp;

    /// <summary>
    /// Hidden menu bar; contextMenuParent holds the properties item, a separator and the help item,
    /// which UpdateContextMenu copies into the host's popup menu.
    /// </summary>
    private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
    private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;

    private System.Windows.Forms.Panel panelLeft2;
    private System.Windows.Forms.Panel panelRight;
    private System.Windows.Forms.Panel panelTopLine;
    private System.Windows.Forms.Label lblDesc;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Editors.WinPanel panelOptionsMain;
    private Xceed.Editors.WinPanel panelOrder;
    private System.Windows.Forms.Label lblGroupOptions;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private Xceed.Editors.WinPanel winPanel2;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblLink;
    private System.Windows.Forms.Panel panel13;
    private Xceed.Editors.WinTextBox txtLink;
    private Xceed.Editors.WinCheckBox chkUserBlacklistEmail;
    private Xceed.Editors.WinCheckBox chkUserWhitelistEmail;
    private System.Windows.Forms.Label lblWhitelist;
    private Xceed.Editors.WinPanel winPanel3;
    private Xceed.Editors.WinCheckBox chkUserWhitelistDomain;
    private Xceed.Editors.WinPanel winPanel4;
    private Xceed.Editors.WinCheckBox chkUserBlacklistDomain;
    private System.Windows.Forms.Label lblBlacklist;
    private System.Windows.Forms.Panel panel3;
    private Xceed.Editors.WinPanel panelGroupWebManOptions3;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuHelp;
    private System.Windows.Forms.Panel panelInformation;
    private System.Windows.Forms.PictureBox picInformation;
    private System.Windows.Forms.RichTextBox txtInformation;
    private Xceed.Editors.WinPanel winPanel5;
    private Xceed.Editors.WinCheckBox chkUserList;
    private System.Windows.Forms.Label lblUserList;
    private System.Windows.Forms.Panel panel4;
    private Xceed.Editors.WinPanel panelInformationClient;


    #region Constructor

    /// <summary>
    /// Initializes a new instance of the ucDefTaskpad class.
    /// </summary>
    public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
    {
      // Any failure during construction is shown in a frmException dialog instead of being thrown,
      // so the control is still created even if a resource string or the saved layout fails to
      // load.
      try 
      {
        // Must run first, because the font update and the saved size below act on the controls
        // this call creates.
        InitializeComponent();
        QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
        // Restores the size that Dispose saves through SaveControlSize for this assembly.
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        StatusBarEvent = StatusbarEventHandler;
        
        // These localized strings replace the placeholder text set in InitializeComponent, such as
        // the caption's designer text.
        lblCaption.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLCAPTION");
        lblDesc.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLDESC");
        contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
        contextMenuHelp.Text = ResourceUtils.GetString("ALLFORMS_MENU_HELP");

        lblGroupOptions.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLGROUPLISTOPTIONS");
        lblLink.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLLINK");
        lblWhitelist.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLWHITELIST_RIGHTS");
        this.chkUserWhitelistEmail.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_CHKUSERWHITELIST");
        this.chkUserWhitelistDomain.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_CHKUSERWHITELISTDOMAIN");
        lblBlacklist.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLBLACKLIST_RIGHTS");
        this.chkUserBlacklistEmail.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_CHKUSERBLACKLIST");
        this.chkUserBlacklistDomain.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_CHKUSERBLACKLISTDOMAIN");
        lblUserList.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_LBLUSERBASEDLISTS");
        this.chkUserList.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_CHKUSERBASEDLISTS");

        this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
        this.txtInformation.Text = ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_TXTLINKINFORMATION");

      } catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try 
      {
        // The size is saved only on an explicit dispose, while the controls still exist and before
        // base.Dispose releases them.
        if (disposing)
        {
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

          if (components != null) components.Dispose();
        }
        base.Dispose(disposing);
      } catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    #endregion

    #region Overrides

    public override void Leaving()
    {
    }

    public override void UpdateSecurity()
    {
      try
      {
        // Only owners see the properties tool and its separator, and only users with Edit rights
        // can change anything, because disabling the whole options group also disables the link
        // box and all five check boxes.
        this.toolFolderProperties.Visible = this.Permissions.Owner;
        this.toolSep1.Visible = this.Permissions.Owner;

        this.panelGroupWebManOptions3.Enabled = this.Permissions.Edit;
      }
      catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    public override void UpdateToolbar(SmartToolBar toolbar)
    {
      try
      {
        // Appends each tool in order to the host toolbar without clearing it first, unlike
        // UpdateContextMenu, which clears the host menu.
        for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
        {
          toolbar.Items.Add(this.smartToolBar1.Items[i]);
        }
      }
      catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    public override void UpdateContextMenu(PopupMenuItem contextMenu)
    {
      try
      {
        // Empties the host menu first so that items from a previously shown taskpad do not stay
        // next to this control's three items.
        contextMenu.Items.Clear();
        for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
        {
          contextMenu.Items.Add(this.contextMenuParent.Items[i]);
        }
      }
      catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    public override void PoppingContextMenu()
    {
      try
      {
        // Runs each time the menu opens: the properties item follows the Owner permission, and the
        // separator and help item are always hidden.
        this.contextMenuComponentProperties.Visible = this.Permissions.Owner;
        this.contextMenuSep1.Visible = false;
        this.contextMenuHelp.Visible = false;
      }
      catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    public override void UpdateInformation()
    {
      try
      {
        // While Loading is true the CheckedChanged handlers skip saving, so filling the controls
        // below does not write the same values straight back to the settings table.
        Loading = true;

        // The table is opened through the configuration pipe and disposed at the end of the block;
        // every handler below opens its own instance the same way.
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null)
            setting = table.UpdateSetting(Installation.User,
                                          SettingTypeEnum.UserInterface,
                                          "PPE_WEB_MANAGER_OPTIONS",
                                          SettingVersionEnum.WebManagerOptionsVersion1,
                                          new WebManagerOptions(new Uri(String.Format("http://{0}/AlbeNixEmail/",
                                                                                      Installation.Computer.Name.Equals(QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.LocalComputerName) ?
                                                                                        System.Environment.MachineName :
                                                                                        Installation.Computer.Name)),
                                                                true, false, false, true, false, false, false));

          // A null link shows as an empty box. The email boxes are set before their domain boxes,
          // so any CheckedChanged raised by the email box applies the enable/disable rule before
          // the stored domain value is put into the domain box.
          this.txtLink.Text = (setting.Data as IWebManagerOptions).Link != null ? (setting.Data as IWebManagerOptions).Link.ToString() : "";
          this.chkUserWhitelistEmail.Checked = (setting.Data as IWebManagerOptions).WhitelistEmail;
          this.chkUserWhitelistDomain.Checked = (setting.Data as IWebManagerOptions).WhitelistDomain;
          this.chkUserBlacklistEmail.Checked = (setting.Data as IWebManagerOptions).BlacklistEmail;
          this.chkUserBlacklistDomain.Checked = (setting.Data as IWebManagerOptions).BlacklistDomain;
          this.chkUserList.Checked = (setting.Data as IWebManagerOptions).UserBasedLists;
        }
        // Cleared only after every control is filled, so later user clicks are saved again.
        Loading = false;
      }
      catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }

    }

    #endregion

    #region Event handling routines

    /// <summary>
    /// Each edit reads the current record again instead of keeping a copy, so it saves on top of
    /// the latest stored values. A missing record throws here, and this handler does not catch it.
    /// </summary>
    private void chkUserWhitelistEmail_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Loading == false)
      {
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null) throw new Exception("Web Manager settings not found");

          (setting.Data as IWebManagerOptions).WhitelistEmail = this.chkUserWhitelistEmail.Checked;
          
          table.UpdateSetting(this.Installation.User, 
                              setting.Type, 
                              setting.Name,
                              setting.Version, 
                              setting.Data);
        }

        // Unchecking the email box also unchecks the domain box; because Loading is false, that
        // raises the domain handler, which saves WhitelistDomain as false in a second
        // UpdateSetting call.
        if (this.chkUserWhitelistEmail.Checked == false)
          this.chkUserWhitelistDomain.Checked = false;
      }
      // Runs even while Loading, so the domain box is enabled only when the email box is checked,
      // and a disabled domain box is always left unchecked.
      this.chkUserWhitelistDomain.Enabled = this.chkUserWhitelistEmail.Checked;
      if (this.chkUserWhitelistDomain.Enabled == false)
        this.chkUserWhitelistDomain.Checked = false;
    }

    /// <summary>
    /// Saves only the WhitelistDomain flag and does not touch the email box; the rule tying the two
    /// together lives in the email handler.
    /// </summary>
    private void chkUserWhitelistDomain_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Loading == false)
      {
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null) throw new Exception("Web Manager settings not found");

          (setting.Data as IWebManagerOptions).WhitelistDomain = this.chkUserWhitelistDomain.Checked;
          
          table.UpdateSetting(this.Installation.User, 
                              setting.Type, 
                              setting.Name,
                              setting.Version, 
                              setting.Data);
        }
      }
    }

    /// <summary>
    /// Same steps as the whitelist email handler, applied to the blacklist pair: save
    /// BlacklistEmail, and when it is unchecked, also clear and save BlacklistDomain.
    /// </summary>
    private void chkUserBlacklistEmail_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Loading == false)
      {
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null) throw new Exception("Web Manager settings not found");

          (setting.Data as IWebManagerOptions).BlacklistEmail = this.chkUserBlacklistEmail.Checked;
          
          table.UpdateSetting(this.Installation.User, 
                              setting.Type, 
                              setting.Name,
                              setting.Version, 
                              setting.Data);
        }

        if (this.chkUserBlacklistEmail.Checked == false)
          this.chkUserBlacklistDomain.Checked = false;
      }
      // Runs even while Loading: the blacklist domain box is enabled only when the blacklist email
      // box is checked, and it is unchecked whenever it is disabled.
      this.chkUserBlacklistDomain.Enabled = this.chkUserBlacklistEmail.Checked;
      if (this.chkUserBlacklistDomain.Enabled == false)
        this.chkUserBlacklistDomain.Checked = false;
    }

    /// <summary>
    /// Saves only the BlacklistDomain flag; enabling and clearing this box is left to the blacklist
    /// email handler.
    /// </summary>
    private void chkUserBlacklistDomain_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Loading == false)
      {
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null) throw new Exception("Web Manager settings not found");

          (setting.Data as IWebManagerOptions).BlacklistDomain = this.chkUserBlacklistDomain.Checked;
          
          table.UpdateSetting(this.Installation.User, 
                              setting.Type, 
                              setting.Name,
                              setting.Version, 
                              setting.Data);
        }
      }
    }

    /// <summary>
    /// Saves only the UserBasedLists flag; no other control depends on this box.
    /// </summary>
    private void chkUserList_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Loading == false)
      {
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null) throw new Exception("Web Manager settings not found");

          (setting.Data as IWebManagerOptions).UserBasedLists = this.chkUserList.Checked;
          
          table.UpdateSetting(this.Installation.User, 
                              setting.Type, 
                              setting.Name,
                              setting.Version, 
                              setting.Data);
        }
      }
    }

    /// <summary>
    /// Checks and saves the link when focus leaves the box; nothing is saved while
    /// UpdateInformation is filling the controls.
    /// </summary>
    private void txtLink_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (Loading == false)
      {
        string link = this.txtLink.Text;
        if (link.EndsWith("/") == false)
          link += "/";
        Uri link2;
        // Only an absolute URI is accepted; a value with no scheme, such as host/AlbeNixEmail/,
        // fails here.
        if (Uri.TryCreate(link, UriKind.Absolute, out link2) == false)
        {
          MessageBox.Show(ResourceUtils.GetString("PP4_WEBOPTIONS_TASKPAD_INVALID_LINK", link),
                          ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Hand);
          // Cancelling the Validating event keeps focus in the box, and the return leaves the
          // stored link unchanged.
          e.Cancel = true;
          return;
        }
        // The box shows the parsed form of the link, and that same Uri object is saved below, so
        // the text on screen matches the stored value.
        this.txtLink.Text = link2.ToString();

        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting setting = table.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
          if (setting == null) throw new Exception("Web Manager settings not found");

          (setting.Data as IWebManagerOptions).Link = link2;
          
          table.UpdateSetting(this.Installation.User, 
                              setting.Type, 
                              setting.Name,
                              setting.Version, 
                              setting.Data);
        }
      }
    }

    /// <summary>
    /// Handles both the context menu item and the toolbar tool, so the owner check here also covers
    /// clicks that reach this handler while the item is hidden.
    /// </summary>
    private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      try
      {
        if (this.Permissions.Owner == false)
          return;

        // Opens the folder properties with the form that contains this control as its owner.
        if (this.Permissions.Owner == true)
          this.Folder.FolderProperties(this.FindForm(), false);
      } catch (Exception E) { frmException frm = new frmException(E); frm.ShowDialog(); }
    }

    private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {

    }

    private void menuHelp_Click(object sender, System.EventArgs e)
    {

    }

    #endregion

    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
      this.panelTop = new System.Windows.Forms.Panel();
      this.lblCaption = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
      this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.toolHelp = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
      this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
      this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
      this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
      this.contextMenuHelp = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuHelp");
      this.panelLeft2 = new System.Windows.Forms.Panel();
      this.panelRight = new System.Windows.Forms.Panel();
      this.panelTopLine = new System.Windows.Forms.Panel();
      this.lblDesc = new System.Windows.Forms.Label();
      this.panelGroupWebManOptions3 = new Xceed.Editors.WinPanel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panelOptionsMain = new Xceed.Editors.WinPanel();
      this.winPanel4 = new Xceed.Editors.WinPanel();
      this.chkUserBlacklistDomain = new Xceed.Editors.WinCheckBox();
      this.winPanel2 = new Xceed.Editors.WinPanel();
      this.chkUserBlacklistEmail = new Xceed.Editors.WinCheckBox();
      this.lblBlacklist = new System.Windows.Forms.Label();
      this.panel3 = new System.Windows.Forms.Panel();
      this.winPanel3 = new Xceed.Editors.WinPanel();
      this.chkUserWhitelistDomain = new Xceed.Editors.WinCheckBox();
      this.panelOrder = new Xceed.Editors.WinPanel();
      this.chkUserWhitelistEmail = new Xceed.Editors.WinCheckBox();
      this.lblWhitelist = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel13 = new System.Windows.Forms.Panel();
      this.txtLink = new Xceed.Editors.WinTextBox();
      this.lblLink = new System.Windows.Forms.Label();
      this.lblGroupOptions = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.panelInformation = new System.Windows.Forms.Panel();
      this.panelInformationClient = new Xceed.Editors.WinPanel();
      this.txtInformation = new System.Windows.Forms.RichTextBox();
      this.picInformation = new System.Windows.Forms.PictureBox();
      this.panel4 = new System.Windows.Forms.Panel();
      this.lblUserList = new System.Windows.Forms.Label();
      this.winPanel5 = new Xceed.Editors.WinPanel();
      this.chkUserList = new Xceed.Editors.WinCheckBox();
      this.panelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
      this.panelTopLine.SuspendLayout();
      this.panelGroupWebManOptions3.SuspendLayout();
      this.winPanel1.SuspendLayout();
      this.panelOptionsMain.SuspendLayout();
      this.winPanel4.SuspendLayout();
      this.winPanel2.SuspendLayout();
      this.winPanel3.SuspendLayout();
      this.panelOrder.SuspendLayout();
      this.panel13.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtLink)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panelInformation.SuspendLayout();
      this.panelInformationClient.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picInformation)).BeginInit();
      this.winPanel5.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelTop
      // 
      this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
      this.panelTop.Controls.Add(this.lblCaption);
      this.panelTop.Controls.Add(this.picCaption);
      this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTop.Location = new System.Drawing.Point(0, 50);
      this.panelTop.Name = "panelTop";
      this.panelTop.Size = new System.Drawing.Size(608, 40);
      this.panelTop.TabIndex = 12;
      // 
      // lblCaption
      // 
      this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblCaption.ForeColor = System.Drawing.Color.White;
      this.lblCaption.Location = new System.Drawing.Point(40, 0);
      this.lblCaption.Name = "lblCaption";
      this.lblCaption.Size = new System.Drawing.Size(568, 40);
      this.lblCaption.TabIndex = 1;
      this.lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
      this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblCaption.UseMnemonic = false;
      // 
      // picCaption
      // 
      this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(0, 0);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(40, 40);
      this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picCaption.TabIndex = 0;
      this.picCaption.TabStop = false;
      // 
      // smartToolBar1
      // 
      this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                        this.toolFolderProperties});
      this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
      this.smartToolBar1.Name = "smartToolBar1";
      this.smartToolBar1.Size = new System.Drawing.Size(608, 26);
      this.smartToolBar1.TabIndex = 28;
      this.smartToolBar1.Text = "smartToolBar1";
      this.smartToolBar1.Visible = false;
      // 
      // toolFolderProperties
      // 
      this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
      this.toolFolderProperties.Name = "toolFolderProperties";
      this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
      // 
      // toolSep1
      // 
      this.toolSep1.Name = "toolSep1";
      // 
      // toolHelp
      // 
      this.toolHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolHelp.Image")));
      this.toolHelp.Name = "toolHelp";
      this.toolHelp.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolHelp_Click);
      // 
      // contextMenuBar
      // 
      this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                         this.contextMenuParent});
      this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
      this.contextMenuBar.Name = "contextMenuBar";
      this.contextMenuBar.Size = new System.Drawing.Size(608, 24);
      this.contextMenuBar.TabIndex = 31;
      this.contextMenuBar.Text = "contextMenuBar";
      this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Microsoft;
      this.contextMenuBar.Visible = false;
      // 
      // contextMenuParent
      // 
      this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                            this.contextMenuComponentProperties,
                                                                            this.contextMenuSep1,
                                                                            this.contextMenuHelp});
      this.contextMenuParent.Name = "contextMenuParent";
      this.contextMenuParent.Text = "contextMenuParent";
      // 
      // contextMenuComponentProperties
      // 
      this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
      this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
      this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
      this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
      // 
      // contextMenuSep1
      // 
      this.contextMenuSep1.Name = "contextMenuSep1";
      // 
      // contextMenuHelp
      // 
      this.contextMenuHelp.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuHelp.Image")));
      this.contextMenuHelp.Name = "contextMenuHelp";
      this.contextMenuHelp.Text = "contextMenuHelp";
      // 
      // panelLeft2
      // 
      this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelLeft2.Location = new System.Drawing.Point(0, 90);
      this.panelLeft2.Name = "panelLeft2";
      this.panelLeft2.Size = new System.Drawing.Size(8, 314);
      this.panelLeft2.TabIndex = 68;
      // 
      // panelRight
      // 
      this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelRight.Location = new System.Drawing.Point(600, 90);
      this.panelRight.Name = "panelRight";
      this.panelRight.Size = new System.Drawing.Size(8, 314);
      this.panelRight.TabIndex = 94;
      // 
      // panelTopLine
      // 
      this.panelTopLine.Controls.Add(this.lblDesc);
      this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTopLine.Location = new System.Drawing.Point(8, 90);
      this.panelTopLine.Name = "panelTopLine";
      this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
      this.panelTopLine.Size = new System.Drawing.Size(592, 52);
      this.panelTopLine.TabIndex = 95;
      // 
      // lblDesc
      // 
      this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblDesc.Location = new System.Drawing.Point(5, 5);
      this.lblDesc.Name = "lblDesc";
      this.lblDesc.Size = new System.Drawing.Size(582, 42);
      this.lblDesc.TabIndex = 0;
      this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelGroupWebManOptions3
      // 
      this.panelGroupWebManOptions3.Controls.Add(this.winPanel1);
      this.panelGroupWebManOptions3.Controls.Add(this.panel1);
      this.panelGroupWebManOptions3.Controls.Add(this.pictureBox1);
      this.panelGroupWebManOptions3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGroupWebManOptions3.Location = new System.Drawing.Point(8, 142);
      this.panelGroupWebManOptions3.Name = "panelGroupWebManOptions3";
      this.panelGroupWebManOptions3.Padding = new System.Windows.Forms.Padding(5);
      this.panelGroupWebManOptions3.Size = new System.Drawing.Size(592, 236);
      this.panelGroupWebManOptions3.TabIndex = 96;
      // 
      // winPanel1
      // 
      this.winPanel1.Controls.Add(this.panelOptionsMain);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(5, 12);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(582, 219);
      this.winPanel1.TabIndex = 88;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Microsoft;
      // 
      // panelOptionsMain
      // 
      this.panelOptionsMain.Controls.Add(this.winPanel5);
      this.panelOptionsMain.Controls.Add(this.lblUserList);
      this.panelOptionsMain.Controls.Add(this.panel4);
      this.panelOptionsMain.Controls.Add(this.winPanel4);
      this.panelOptionsMain.Controls.Add(this.winPanel2);
      this.panelOptionsMain.Controls.Add(this.lblBlacklist);
      this.panelOptionsMain.Controls.Add(this.panel3);
      this.panelOptionsMain.Controls.Add(this.winPanel3);
      this.panelOptionsMain.Controls.Add(this.panelOrder);
      this.panelOptionsMain.Controls.Add(this.lblWhitelist);
      this.panelOptionsMain.Controls.Add(this.panel2);
      this.panelOptionsMain.Controls.Add(this.panel13);
      this.panelOptionsMain.Controls.Add(this.lblLink);
      this.panelOptionsMain.Controls.Add(this.lblGroupOptions);
      this.panelOptionsMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelOptionsMain.Location = new System.Drawing.Point(0, 0);
      this.panelOptionsMain.Name = "panelOptionsMain";
      this.panelOptionsMain.Size = new System.Drawing.Size(582, 219);
      this.panelOptionsMain.TabIndex = 88;
      // 
      // winPanel4
      // 
      this.winPanel4.Controls.Add(this.chkUserBlacklistDomain);
      this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel4.Location = new System.Drawing.Point(0, 157);
      this.winPanel4.Name = "winPanel4";
      this.winPanel4.Padding = new System.Windows.Forms.Padding(2);
      this.winPanel4.Size = new System.Drawing.Size(582, 20);
      this.winPanel4.TabIndex = 4;
      // 
      // chkUserBlacklistDomain
      // 
      this.chkUserBlacklistDomain.Checked = false;
      this.chkUserBlacklistDomain.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkUserBlacklistDomain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkUserBlacklistDomain.Location = new System.Drawing.Point(2, 2);
      this.chkUserBlacklistDomain.Name = "chkUserBlacklistDomain";
      this.chkUserBlacklistDomain.Size = new System.Drawing.Size(578, 16);
      this.chkUserBlacklistDomain.TabIndex = 0;
      this.chkUserBlacklistDomain.Text = "blacklist domain";
      this.chkUserBlacklistDomain.CheckedChanged += new System.EventHandler(this.chkUserBlacklistDomain_CheckedChanged);
      // 
      // winPanel2
      // 
      this.winPanel2.Controls.Add(this.chkUserBlacklistEmail);
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel2.Location = new System.Drawing.Point(0, 137);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Padding = new System.Windows.Forms.Padding(2);
      this.winPanel2.Size = new System.Drawing.Size(582, 20);
      this.winPanel2.TabIndex = 3;
      // 
      // chkUserBlacklistEmail
      // 
      this.chkUserBlacklistEmail.Checked = false;
      this.chkUserBlacklistEmail.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkUserBlacklistEmail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkUserBlacklistEmail.Location = new System.Drawing.Point(2, 2);
      this.chkUserBlacklistEmail.Name = "chkUserBlacklistEmail";
      this.chkUserBlacklistEmail.Size = new System.Drawing.Size(578, 16);
      this.chkUserBlacklistEmail.TabIndex = 0;
      this.chkUserBlacklistEmail.Text = "blacklist email";
      this.chkUserBlacklistEmail.CheckedChanged += new System.EventHandler(this.chkUserBlacklistEmail_CheckedChanged);
      // 
      // lblBlacklist
      // 
      this.lblBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblBlacklist.Location = new System.Drawing.Point(0, 121);
      this.lblBlacklist.Name = "lblBlacklist";
      this.lblBlacklist.Size = new System.Drawing.Size(582, 16);
      this.lblBlacklist.TabIndex = 12;
      this.lblBlacklist.Text = "lblBlacklist";
      // 
      // panel3
      // 
      this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel3.Location = new System.Drawing.Point(0, 117);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(582, 4);
      this.panel3.TabIndex = 13;
      // 
      // winPanel3
      // 
      this.winPanel3.Controls.Add(this.chkUserWhitelistDomain);
      this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel3.Location = new System.Drawing.Point(0, 97);
      this.winPanel3.Name = "winPanel3";
      this.winPanel3.Padding = new System.Windows.Forms.Padding(2);
      this.winPanel3.Size = new System.Drawing.Size(582, 20);
      this.winPanel3.TabIndex = 2;
      // 
      // chkUserWhitelistDomain
      // 
      this.chkUserWhitelistDomain.Checked = false;
      this.chkUserWhitelistDomain.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkUserWhitelistDomain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkUserWhitelistDomain.Location = new System.Drawing.Point(2, 2);
      this.chkUserWhitelistDomain.Name = "chkUserWhitelistDomain";
      this.chkUserWhitelistDomain.Size = new System.Drawing.Size(578, 16);
      this.chkUserWhitelistDomain.TabIndex = 0;
      this.chkUserWhitelistDomain.Text = "whitelist domain";
      this.chkUserWhitelistDomain.CheckedChanged += new System.EventHandler(this.chkUserWhitelistDomain_CheckedChanged);
      // 
      // panelOrder
      // 
      this.panelOrder.Controls.Add(this.chkUserWhitelistEmail);
      this.panelOrder.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelOrder.Location = new System.Drawing.Point(0, 77);
      this.panelOrder.Name = "panelOrder";
      this.panelOrder.Padding = new System.Windows.Forms.Padding(2);
      this.panelOrder.Size = new System.Drawing.Size(582, 20);
      this.panelOrder.TabIndex = 1;
      // 
      // chkUserWhitelistEmail
      // 
      this.chkUserWhitelistEmail.Checked = false;
      this.chkUserWhitelistEmail.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkUserWhitelistEmail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkUserWhitelistEmail.Location = new System.Drawing.Point(2, 2);
      this.chkUserWhitelistEmail.Name = "chkUserWhitelistEmail";
      this.chkUserWhitelistEmail.Size = new System.Drawing.Size(578, 16);
      this.chkUserWhitelistEmail.TabIndex = 0;
      this.chkUserWhitelistEmail.Text = "whitelist email";
      this.chkUserWhitelistEmail.CheckedChanged += new System.EventHandler(this.chkUserWhitelistEmail_CheckedChanged);
      // 
      // lblWhitelist
      // 
      this.lblWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblWhitelist.Location = new System.Drawing.Point(0, 61);
      this.lblWhitelist.Name = "lblWhitelist";
      this.lblWhitelist.Size = new System.Drawing.Size(582, 16);
      this.lblWhitelist.TabIndex = 11;
      this.lblWhitelist.Text = "lblWhitelist";
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 57);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(582, 4);
      this.panel2.TabIndex = 9;
      // 
      // panel13
      // 
      this.panel13.Controls.Add(this.txtLink);
      this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel13.Location = new System.Drawing.Point(0, 36);
      this.panel13.Name = "panel13";
      this.panel13.Size = new System.Drawing.Size(582, 21);
      this.panel13.TabIndex = 0;
      // 
      // txtLink
      // 
      this.txtLink.Dock = System.Windows.Forms.DockStyle.Left;
      this.txtLink.DropDownButton = null;
      this.txtLink.Location = new System.Drawing.Point(0, 0);
      this.txtLink.Name = "txtLink";
      this.txtLink.Size = new System.Drawing.Size(336, 21);
      this.txtLink.TabIndex = 0;
      this.txtLink.TextBoxArea.Name = "";
      this.txtLink.TextBoxArea.SelectOnFocus = true;
      this.txtLink.TextBoxArea.TabIndex = 0;
      this.txtLink.Validating += new System.ComponentModel.CancelEventHandler(this.txtLink_Validating);
      // 
      // lblLink
      // 
      this.lblLink.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblLink.Location = new System.Drawing.Point(0, 16);
      this.lblLink.Name = "lblLink";
      this.lblLink.Size = new System.Drawing.Size(582, 20);
      this.lblLink.TabIndex = 10;
      this.lblLink.Text = "web manager link:";
      this.lblLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblGroupOptions
      // 
      this.lblGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblGroupOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblGroupOptions.Location = new System.Drawing.Point(0, 0);
      this.lblGroupOptions.Name = "lblGroupOptions";
      this.lblGroupOptions.Size = new System.Drawing.Size(582, 16);
      this.lblGroupOptions.TabIndex = 0;
      this.lblGroupOptions.Text = "options";
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(5, 7);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(582, 5);
      this.panel1.TabIndex = 90;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(5, 5);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(582, 2);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 89;
      this.pictureBox1.TabStop = false;
      // 
      // panelInformation
      // 
      this.panelInformation.Controls.Add(this.panelInformationClient);
      this.panelInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelInformation.Location = new System.Drawing.Point(0, 404);
      this.panelInformation.Name = "panelInformation";
      this.panelInformation.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
      this.panelInformation.Size = new System.Drawing.Size(608, 64);
      this.panelInformation.TabIndex = 100;
      // 
      // panelInformationClient
      // 
      this.panelInformationClient.BackColor = System.Drawing.SystemColors.Info;
      this.panelInformationClient.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
      this.panelInformationClient.Controls.Add(this.txtInformation);
      this.panelInformationClient.Controls.Add(this.picInformation);
      this.panelInformationClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelInformationClient.Location = new System.Drawing.Point(5, 0);
      this.panelInformationClient.Name = "panelInformationClient";
      this.panelInformationClient.Padding = new System.Windows.Forms.Padding(2);
      this.panelInformationClient.Size = new System.Drawing.Size(598, 59);
      this.panelInformationClient.TabIndex = 0;
      // 
      // txtInformation
      // 
      this.txtInformation.BackColor = System.Drawing.SystemColors.Info;
      this.txtInformation.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtInformation.Cursor = System.Windows.Forms.Cursors.Default;
      this.txtInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtInformation.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtInformation.Location = new System.Drawing.Point(22, 2);
      this.txtInformation.Name = "txtInformation";
      this.txtInformation.ReadOnly = true;
      this.txtInformation.Size = new System.Drawing.Size(572, 53);
      this.txtInformation.TabIndex = 1;
      this.txtInformation.TabStop = false;
      this.txtInformation.Text = "";
      // 
      // picInformation
      // 
      this.picInformation.Dock = System.Windows.Forms.DockStyle.Left;
      this.picInformation.Image = Properties.Resources.Symbol_Information;
      this.picInformation.Location = new System.Drawing.Point(2, 2);
      this.picInformation.Name = "picInformation";
      this.picInformation.Size = new System.Drawing.Size(20, 53);
      this.picInformation.TabIndex = 0;
      this.picInformation.TabStop = false;
      // 
      // panel4
      // 
      this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel4.Location = new System.Drawing.Point(0, 177);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(582, 4);
      this.panel4.TabIndex = 14;
      // 
      // lblUserList
      // 
      this.lblUserList.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblUserList.Location = new System.Drawing.Point(0, 181);
      this.lblUserList.Name = "lblUserList";
      this.lblUserList.Size = new System.Drawing.Size(582, 16);
      this.lblUserList.TabIndex = 15;
      this.lblUserList.Text = "user based lists";
      // 
      // winPanel5
      // 
      this.winPanel5.Controls.Add(this.chkUserList);
      this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel5.Location = new System.Drawing.Point(0, 197);
      this.winPanel5.Name = "winPanel5";
      this.winPanel5.Padding = new System.Windows.Forms.Padding(2);
      this.winPanel5.Size = new System.Drawing.Size(582, 20);
      this.winPanel5.TabIndex = 16;
      // 
      // chkUserList
      // 
      this.chkUserList.Checked = false;
      this.chkUserList.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkUserList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chkUserList.Location = new System.Drawing.Point(2, 2);
      this.chkUserList.Name = "chkUserList";
      this.chkUserList.Size = new System.Drawing.Size(578, 16);
      this.chkUserList.TabIndex = 0;
      this.chkUserList.Text = "use user based email white/black lists";
      this.chkUserList.CheckedChanged += new System.EventHandler(this.chkUserList_CheckedChanged);
      // 
      // ucDefTaskpad
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelGroupWebManOptions3);
      this.Controls.Add(this.panelTopLine);
      this.Controls.Add(this.panelRight);
      this.Controls.Add(this.panelLeft2);
      this.Controls.Add(this.panelTop);
      this.Controls.Add(this.smartToolBar1);
      this.Controls.Add(this.contextMenuBar);
      this.Controls.Add(this.panelInformation);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucDefTaskpad";
      this.Size = new System.Drawing.Size(536, 468);
      this.panelTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
      this.panelTopLine.ResumeLayout(false);
      this.panelGroupWebManOptions3.ResumeLayout(false);
      this.panelGroupWebManOptions3.PerformLayout();
      this.winPanel1.ResumeLayout(false);
      this.panelOptionsMain.ResumeLayout(false);
      this.winPanel4.ResumeLayout(false);
      this.winPanel2.ResumeLayout(false);
      this.winPanel3.ResumeLayout(false);
      this.panelOrder.ResumeLayout(false);
      this.panel13.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtLink)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panelInformation.ResumeLayout(false);
      this.panelInformationClient.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picInformation)).EndInit();
      this.winPanel5.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
