/*
 * Provides the task pad for the anti-spam spam-characteristics settings, built from a designer
 * layout with localized texts and a saved control size. The hosting code takes this pad's hidden
 * toolbar and menu items through UpdateToolbar and UpdateContextMenu, and UpdateSecurity shows or
 * enables them from the inherited Permissions. Each of two link-and-button pairs loads a named
 * configuration setting, creating a default one if it is missing, and opens a property dialog over
 * it. The inherited Loading flag blocks a second click while a dialog is being handled. Every
 * method shows its exceptions in an frmException dialog instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.UIStyle;
using Xceed.UI;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.SmartUI.Controls;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Relies on the inherited Permissions, Installation, Folder, Loading and StatusBarEvent
	/// members from ucBaseTaskpad.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
  	private Panel panelTop;
		internal Label lblCaption;
		internal PictureBox picCaption;
		private System.ComponentModel.IContainer components = null;
		private SmartToolBar smartToolBar1;
		private Tool toolFolderProperties;
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
		private SeparatorTool toolSep1;
    private WinPanel winPanel18;
    private WinPanel winPanel19;
    private Panel panel12;
    private PictureBox pictureBox4;
    private Panel panelLeft2;
    private Panel panel9;
    private WinPanel panelGroupSpamChar;
    private WinPanel panelSpamComponents;
    private LinkLabel linkSpamComponents;
    private WinButton btnSpamComponents;
    private WinPanel panelSpamLanguages;
    private LinkLabel linkSpamLanguages;
    private WinButton btnSpamLanguages;
    private Panel panelTopLine;
    private Label lblDesc;
    private Label lblGroupSpamChar;

    /// <summary>
    /// InitializeComponent must run first, because every later line sets properties on controls it
    /// creates. If any step throws, the error dialog is shown and construction still finishes, so
    /// later texts may stay at their designer placeholders.
    /// </summary>
    public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
      try
      {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // Update the font settings
        FontUtils.UpdateFont(this);

        // Load the control size from the assembly settings
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
      
        // Set events
        this.StatusBarEvent = StatusbarEventHandler;
      
        // Load language
        this.lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_SPAMCHAR_LBLCAPTION");
        // These resource lookups replace the placeholder texts that InitializeComponent assigned.
        this.lblDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_SPAMCHAR_LBLDESC");

        this.lblGroupSpamChar.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_SPAMCHAR_GROUPSPAMCHAR");
        this.linkSpamComponents.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_SPAMCHAR_LBLCOMPONENTS");
        this.linkSpamLanguages.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_SPAMCHAR_LBLLANGUAGE");

        this.contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
        this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");

      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      try
      {
        // The size is saved only on the disposing path. The components container also disposes the
        // toolbar and menu bar that were created with it.
        if( disposing )
        {

          // Save control size to the assembly settings
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

          if(components != null)
          {
            components.Dispose();
          }
        }
        // base.Dispose sits inside the try, so a failure there is reported in the dialog and not
        // rethrown.
        base.Dispose( disposing );
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Clears the user control
    /// </summary>
    public override void ClearInformation()
    { 
    }

    /// <summary>
    /// Applies the users permissions
    /// </summary>
    public override void UpdateSecurity()
    {
      try
      {
        // Set folder properties controls
        this.toolFolderProperties.Visible = Permissions.Owner;
        this.toolSep1.Visible = Permissions.Owner;

        // Without Edit rights, the whole group panel is disabled rather than hidden, so both links
        // and both buttons stay visible but cannot be used.
        this.panelGroupSpamChar.Enabled = Permissions.Edit;
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    /// <summary>
    /// Updates the toolbar
    /// </summary>
    /// <param name="toolbar">The toolbar to update</param>
    public override void UpdateToolbar(SmartToolBar toolbar)
    {
      try
      {
        // smartToolBar1 is never shown and only holds the items, which are added to the host
        // toolbar. The host toolbar is not cleared first, unlike the context menu.
        for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
        {
          toolbar.Items.Add(this.smartToolBar1.Items[i]);
        }
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    /// <summary>
    /// Updates the context menu
    /// </summary>
    /// <param name="contextMenu">The menu to update</param>
    public override void UpdateContextMenu(PopupMenuItem contextMenu)
    {
      try
      {
        // Clear current items
        contextMenu.Items.Clear();

        // Fill with usercontrol items
        for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
        {
          // The menu was cleared just above, so repeated calls do not pile up duplicate entries.
          contextMenu.Items.Add(this.contextMenuParent.Items[i]);
        }
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    /// <summary>
    /// Updates the tasklist control with information
    /// </summary>
    public override void UpdateInformation()
    {
      try
      {
        // Loading stays true while the status bar fields are emptied. When this is called from a
        // button handler, Loading is already false on return.
        Loading = true;
 
        // Clear status bar fields
        this.UpdateStatusbar("", "", 0);

        Loading = false;
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    #endregion

    #region Context menu


    /// <summary>
    /// Both the toolbar tool and the context menu item are wired to this handler. Owner is checked
    /// again at click time, so a hidden tool that is triggered anyway does nothing.
    /// </summary>
    private void contextMenuFolderProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      try
      {
        if( Permissions.Owner )
        {
          Folder.FolderProperties( this.FindForm(), false );
        }
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    #endregion

    #region Button events

    private void linkSpamComponents_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The link forwards to the button handler, so both controls share one path, including its
      // Loading guard.
      this.btnSpamComponents_Click(sender, new EventArgs());
    }

    private void btnSpamComponents_Click(object sender, System.EventArgs e)
    {
      try
      {
        // A click that arrives while a dialog from an earlier click is still open returns at once.
        if (this.Loading == true)
          return;

        this.Loading = true;

        if (this.Permissions.Edit == true)
        {
          // The settings table is opened over the installation's configuration pipe and disposed
          // when the using block ends, whether or not the dialog saved anything.
          using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
          {

            ISetting setting = tableSettings.GetSettingByName("PPE_AS_SPAMCHAR");
            // If no setting with this name exists, one is created as a client setting with a
            // default SpamCharComponentList, so the dialog always has a setting to edit.
            if (setting == null)
              setting = tableSettings.UpdateSetting(
                this.Installation.User,
                SettingTypeEnum.Client,
                "PPE_AS_SPAMCHAR",
                SettingVersionEnum.Version_30_10,
                new SpamCharComponentList(5, null));
            
            // The as cast yields null if Data holds another type, and that null is passed on to
            // GetPropertyPages as it is.
            ISpamCharComponentList comp = setting.Data as ISpamCharComponentList;

            // A true result from the dialog triggers UpdateInformation to refresh the pad. The
            // owning form is brought to the front afterwards in either case.
            if( Folder.ItemProperties( 
              this.FindForm(), 
              Folder.Component.GetPropertyPages(comp),
              setting,
              ResourceUtils.GetString("PP4_ANTISPAM_SPAMCHARCOMPONENTS_PROPERTIES_CAPTION"),
              ResourceUtils.GetString("PP4_ANTISPAM_SPAMCHARCOMPONENTS_PROPERTIES_LBLTITLE"),
              ResourceUtils.GetString("PP4_ANTISPAM_SPAMCHARCOMPONENTS_PROPERTIES_LBLTITLEDESC"),
              "",
              "SPAMCHAR", false))
            {
              this.UpdateInformation();
            }
            this.FindForm().BringToFront();
          }
        }

        this.Loading = false;
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    private void linkSpamLanguages_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.btnSpamLanguages_Click(sender, new EventArgs());
    }
    private void btnSpamLanguages_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (this.Loading == true)
          return;

        this.Loading = true;

        if (this.Permissions.Edit == true)
        {
          using (TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
          {

            // Follows the same flow as the components handler, but uses the PPE_AS_SPAMLANG
            // setting. Its default is a LanguageList-type list with an empty list of language ids.
            ISetting setting = tableSettings.GetSettingByName("PPE_AS_SPAMLANG");
            if (setting == null)
              setting = tableSettings.UpdateSetting(
                this.Installation.User,
                SettingTypeEnum.Client,
                "PPE_AS_SPAMLANG",
                SettingVersionEnum.Version_30_10,
                new SpamLanguageList(SpamLanguageListTypeEnum.LanguageList, new System.Collections.Generic.List<int>(), null));

            ISpamLanguageList comp = setting.Data as ISpamLanguageList;

            if (Folder.ItemProperties(
              this.FindForm(),
              Folder.Component.GetPropertyPages(comp),
              setting,
              ResourceUtils.GetString("PP4_ANTISPAM_SPAMCHARLANGUAGES_PROPERTIES_CAPTION"),
              ResourceUtils.GetString("PP4_ANTISPAM_SPAMCHARLANGUAGES_PROPERTIES_LBLTITLE"),
              ResourceUtils.GetString("PP4_ANTISPAM_SPAMCHARLANGUAGES_PROPERTIES_LBLTITLEDESC"),
              "",
              "SPAMCHARLANG", false))
            {
              // The refresh runs only when ItemProperties returns true.
              this.UpdateInformation();
            }
            this.FindForm().BringToFront();
          }
        }

        // Loading is reset here whether or not the user had Edit rights.
        this.Loading = false;
      }
      catch (Exception ex)
      {
        frmException fex = new frmException(ex);
        fex.ShowDialog();
      }
    }

    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucDefTaskpad));
      this.panelTop = new System.Windows.Forms.Panel();
      this.lblCaption = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
      this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
      this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
      this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
      this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.panelGroupSpamChar = new Xceed.Editors.WinPanel();
      this.winPanel18 = new Xceed.Editors.WinPanel();
      this.winPanel19 = new Xceed.Editors.WinPanel();
      this.panelSpamLanguages = new Xceed.Editors.WinPanel();
      this.linkSpamLanguages = new System.Windows.Forms.LinkLabel();
      this.btnSpamLanguages = new Xceed.Editors.WinButton();
      this.panelSpamComponents = new Xceed.Editors.WinPanel();
      this.linkSpamComponents = new System.Windows.Forms.LinkLabel();
      this.btnSpamComponents = new Xceed.Editors.WinButton();
      this.lblGroupSpamChar = new System.Windows.Forms.Label();
      this.panel12 = new System.Windows.Forms.Panel();
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.panelLeft2 = new System.Windows.Forms.Panel();
      this.panel9 = new System.Windows.Forms.Panel();
      this.panelTopLine = new System.Windows.Forms.Panel();
      this.lblDesc = new System.Windows.Forms.Label();
      this.panelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
      this.panelGroupSpamChar.SuspendLayout();
      this.winPanel18.SuspendLayout();
      this.winPanel19.SuspendLayout();
      this.panelSpamLanguages.SuspendLayout();
      this.panelSpamComponents.SuspendLayout();
      this.panelTopLine.SuspendLayout();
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
      this.panelTop.Size = new System.Drawing.Size(648, 40);
      this.panelTop.TabIndex = 26;
      // 
      // lblCaption
      // 
      this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblCaption.ForeColor = System.Drawing.Color.White;
      this.lblCaption.Location = new System.Drawing.Point(40, 0);
      this.lblCaption.Name = "lblCaption";
      this.lblCaption.Size = new System.Drawing.Size(608, 40);
      this.lblCaption.TabIndex = 1;
      this.lblCaption.Text = "PP30_FILTERS_TASKLIST_LBLCAPTION";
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
      this.smartToolBar1.Size = new System.Drawing.Size(648, 26);
      this.smartToolBar1.TabIndex = 50;
      this.smartToolBar1.Text = "smartToolBar1";
      this.smartToolBar1.Visible = false;
      // 
      // toolFolderProperties
      // 
      this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
      this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
      // 
      // contextMenuBar
      // 
      this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                         this.contextMenuParent});
      this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
      this.contextMenuBar.Name = "contextMenuBar";
      this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
      this.contextMenuBar.TabIndex = 62;
      this.contextMenuBar.Text = "contextMenuBar";
      this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
      this.contextMenuBar.Visible = false;
      // 
      // contextMenuParent
      // 
      this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                           this.contextMenuFolderProperties});
      this.contextMenuParent.Text = "contextMenuParent";
      // 
      // contextMenuFolderProperties
      // 
      this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
      this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
      this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
      // 
      // toolSep1
      // 
      this.toolSep1.Cursor = System.Windows.Forms.Cursors.Default;
      // 
      // panelGroupSpamChar
      // 
      this.panelGroupSpamChar.Controls.Add(this.winPanel18);
      this.panelGroupSpamChar.Controls.Add(this.panel12);
      this.panelGroupSpamChar.Controls.Add(this.pictureBox4);
      this.panelGroupSpamChar.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGroupSpamChar.DockPadding.All = 5;
      this.panelGroupSpamChar.Location = new System.Drawing.Point(8, 142);
      this.panelGroupSpamChar.Name = "panelGroupSpamChar";
      this.panelGroupSpamChar.Size = new System.Drawing.Size(632, 102);
      this.panelGroupSpamChar.TabIndex = 102;
      // 
      // winPanel18
      // 
      this.winPanel18.Controls.Add(this.winPanel19);
      this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel18.Location = new System.Drawing.Point(5, 12);
      this.winPanel18.Name = "winPanel18";
      this.winPanel18.Size = new System.Drawing.Size(622, 85);
      this.winPanel18.TabIndex = 88;
      this.winPanel18.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
      // 
      // winPanel19
      // 
      this.winPanel19.Controls.Add(this.panelSpamLanguages);
      this.winPanel19.Controls.Add(this.panelSpamComponents);
      this.winPanel19.Controls.Add(this.lblGroupSpamChar);
      this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel19.Location = new System.Drawing.Point(0, 0);
      this.winPanel19.Name = "winPanel19";
      this.winPanel19.Size = new System.Drawing.Size(622, 85);
      this.winPanel19.TabIndex = 88;
      // 
      // panelSpamLanguages
      // 
      this.panelSpamLanguages.Controls.Add(this.linkSpamLanguages);
      this.panelSpamLanguages.Controls.Add(this.btnSpamLanguages);
      this.panelSpamLanguages.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSpamLanguages.DockPadding.Bottom = 2;
      this.panelSpamLanguages.DockPadding.Right = 2;
      this.panelSpamLanguages.DockPadding.Top = 2;
      this.panelSpamLanguages.Location = new System.Drawing.Point(0, 42);
      this.panelSpamLanguages.Name = "panelSpamLanguages";
      this.panelSpamLanguages.Size = new System.Drawing.Size(622, 26);
      this.panelSpamLanguages.TabIndex = 3;
      // 
      // linkSpamLanguages
      // 
      this.linkSpamLanguages.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkSpamLanguages.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkSpamLanguages.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkSpamLanguages.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkSpamLanguages.Location = new System.Drawing.Point(30, 2);
      this.linkSpamLanguages.Name = "linkSpamLanguages";
      this.linkSpamLanguages.Size = new System.Drawing.Size(590, 22);
      this.linkSpamLanguages.TabIndex = 94;
      this.linkSpamLanguages.TabStop = true;
      this.linkSpamLanguages.Text = "languages";
      this.linkSpamLanguages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSpamLanguages.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkSpamLanguages.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSpamLanguages_LinkClicked);
      // 
      // btnSpamLanguages
      // 
      this.btnSpamLanguages.CanSelect = false;
      this.btnSpamLanguages.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnSpamLanguages.Image = ((System.Drawing.Image)(resources.GetObject("btnSpamLanguages.Image")));
      this.btnSpamLanguages.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSpamLanguages.Location = new System.Drawing.Point(0, 2);
      this.btnSpamLanguages.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
      this.btnSpamLanguages.Name = "btnSpamLanguages";
      this.btnSpamLanguages.Size = new System.Drawing.Size(30, 22);
      this.btnSpamLanguages.TabIndex = 6;
      this.btnSpamLanguages.TabStop = false;
      this.btnSpamLanguages.Click += new System.EventHandler(this.btnSpamLanguages_Click);
      // 
      // panelSpamComponents
      // 
      this.panelSpamComponents.Controls.Add(this.linkSpamComponents);
      this.panelSpamComponents.Controls.Add(this.btnSpamComponents);
      this.panelSpamComponents.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSpamComponents.DockPadding.Bottom = 2;
      this.panelSpamComponents.DockPadding.Right = 2;
      this.panelSpamComponents.DockPadding.Top = 2;
      this.panelSpamComponents.Location = new System.Drawing.Point(0, 16);
      this.panelSpamComponents.Name = "panelSpamComponents";
      this.panelSpamComponents.Size = new System.Drawing.Size(622, 26);
      this.panelSpamComponents.TabIndex = 2;
      // 
      // linkSpamComponents
      // 
      this.linkSpamComponents.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkSpamComponents.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkSpamComponents.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkSpamComponents.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkSpamComponents.Location = new System.Drawing.Point(30, 2);
      this.linkSpamComponents.Name = "linkSpamComponents";
      this.linkSpamComponents.Size = new System.Drawing.Size(590, 22);
      this.linkSpamComponents.TabIndex = 94;
      this.linkSpamComponents.TabStop = true;
      this.linkSpamComponents.Text = "components";
      this.linkSpamComponents.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSpamComponents.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkSpamComponents.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSpamComponents_LinkClicked);
      // 
      // btnSpamComponents
      // 
      this.btnSpamComponents.CanSelect = false;
      this.btnSpamComponents.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnSpamComponents.Image = ((System.Drawing.Image)(resources.GetObject("btnSpamComponents.Image")));
      this.btnSpamComponents.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSpamComponents.Location = new System.Drawing.Point(0, 2);
      this.btnSpamComponents.Margins = new Xceed.Editors.Margins(7, 0, 0, 0);
      this.btnSpamComponents.Name = "btnSpamComponents";
      this.btnSpamComponents.Size = new System.Drawing.Size(30, 22);
      this.btnSpamComponents.TabIndex = 6;
      this.btnSpamComponents.TabStop = false;
      this.btnSpamComponents.Click += new System.EventHandler(this.btnSpamComponents_Click);
      // 
      // lblGroupSpamChar
      // 
      this.lblGroupSpamChar.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblGroupSpamChar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblGroupSpamChar.Location = new System.Drawing.Point(0, 0);
      this.lblGroupSpamChar.Name = "lblGroupSpamChar";
      this.lblGroupSpamChar.Size = new System.Drawing.Size(622, 16);
      this.lblGroupSpamChar.TabIndex = 0;
      this.lblGroupSpamChar.Text = "spam characteristics";
      this.lblGroupSpamChar.UseMnemonic = false;
      // 
      // panel12
      // 
      this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel12.Location = new System.Drawing.Point(5, 7);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(622, 5);
      this.panel12.TabIndex = 90;
      // 
      // pictureBox4
      // 
      this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
      this.pictureBox4.Location = new System.Drawing.Point(5, 5);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new System.Drawing.Size(600, 2);
      this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox4.TabIndex = 89;
      this.pictureBox4.TabStop = false;
      // 
      // panelLeft2
      // 
      this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelLeft2.Location = new System.Drawing.Point(0, 90);
      this.panelLeft2.Name = "panelLeft2";
      this.panelLeft2.Size = new System.Drawing.Size(8, 382);
      this.panelLeft2.TabIndex = 103;
      // 
      // panel9
      // 
      this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel9.Location = new System.Drawing.Point(640, 90);
      this.panel9.Name = "panel9";
      this.panel9.Size = new System.Drawing.Size(8, 382);
      this.panel9.TabIndex = 104;
      // 
      // panelTopLine
      // 
      this.panelTopLine.Controls.Add(this.lblDesc);
      this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTopLine.DockPadding.All = 5;
      this.panelTopLine.Location = new System.Drawing.Point(8, 90);
      this.panelTopLine.Name = "panelTopLine";
      this.panelTopLine.Size = new System.Drawing.Size(632, 52);
      this.panelTopLine.TabIndex = 105;
      // 
      // lblDesc
      // 
      this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblDesc.Location = new System.Drawing.Point(5, 5);
      this.lblDesc.Name = "lblDesc";
      this.lblDesc.Size = new System.Drawing.Size(622, 42);
      this.lblDesc.TabIndex = 0;
      this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ucDefTaskpad
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelGroupSpamChar);
      this.Controls.Add(this.panelTopLine);
      this.Controls.Add(this.panel9);
      this.Controls.Add(this.panelLeft2);
      this.Controls.Add(this.panelTop);
      this.Controls.Add(this.smartToolBar1);
      this.Controls.Add(this.contextMenuBar);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucDefTaskpad";
      this.Size = new System.Drawing.Size(648, 472);
      this.panelTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
      this.panelGroupSpamChar.ResumeLayout(false);
      this.winPanel18.ResumeLayout(false);
      this.winPanel19.ResumeLayout(false);
      this.panelSpamLanguages.ResumeLayout(false);
      this.panelSpamComponents.ResumeLayout(false);
      this.panelTopLine.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion
  
  }
}
