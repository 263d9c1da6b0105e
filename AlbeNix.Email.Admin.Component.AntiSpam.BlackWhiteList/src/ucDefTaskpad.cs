/*
 * Builds the taskpad page for anti-spam black and white lists. It shows a caption, a description
 * and two groups of rows: a whitelist group (e-mail, word and IP rows, a learning checkbox and an
 * Exclusions button) and a blacklist group (e-mail, word and IP rows). The host calls
 * UpdateSecurity, UpdateToolbar, UpdateContextMenu and UpdateInformation to apply permissions,
 * merge this page's hidden toolbar and menu items into its own, and load the auto-learn flag from
 * the settings table. The inherited Loading flag stops that load from being written back through
 * the checkbox handler. Each list handler finds its predefined filter or IP range and creates it
 * on first use. The e-mail and IP handlers can also purge all entries when Ctrl is held, and every
 * list handler then opens the item's property pages. Most handlers catch exceptions and show them
 * in an exception dialog.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;

using QuariTo.Common;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Taskpad
  /// </summary>
  public class ucDefTaskpad : ucBaseTaskpad
  {
    #region Private Windows Forms controls

    /// <summary>
    /// Container for designer components; it is disposed in Dispose when disposing is true.
    /// </summary>
    private IContainer components;

    private Panel panelTop;
    internal Label lblCaption;
    internal PictureBox picCaption;

    /// <summary>
    /// Hidden toolbar that only holds tools; UpdateToolbar adds its items to the host's toolbar.
    /// </summary>
    private SmartToolBar smartToolBar1;
    private Tool toolFolderProperties;
    /// <summary>
    /// Hidden menu bar; the items under contextMenuParent are handed to the host's context menu by
    /// UpdateContextMenu.
    /// </summary>
    private SmartMenuBar contextMenuBar;
    private MainMenuItem contextMenuParent;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
    private SeparatorTool toolSep1;
    private Panel panel1;
    private Panel panel12;
    private Panel panelLeft2;
    private Panel panelTopLine;
    private Label lblDesc;
    
    private WinPanel winPanel1;
    private Panel panel21;
    private PictureBox pictureBox1;
    /// <summary>
    /// Mirrors the Enable flag of the auto-learn setting; it is loaded in UpdateInformation and
    /// saved in chkEnableLearning_CheckedChanged.
    /// </summary>
    private WinCheckBox chkEnableLearning;
    private WinPanel panelEmailWhitelist;
    private LinkLabel linkEmailWhitelist;
    private WinButton btnEmailWhitelist;
    private Label lblGroupWhitelist;
    private Panel panel23;
    private WinPanel panelWordWhitelist;
    private LinkLabel linkWordWhitelist;
    private WinButton btnWordWhitelist;
    private WinPanel panelIPWhitelist;
    private LinkLabel linkIPWhitelist;
    private WinPanel panelWhitelistMain;

    private WinPanel panelGroupBlacklist;
    private WinPanel winPanel3;
    private WinPanel winPanel4;
    private WinPanel panelIPBlacklist;
    private LinkLabel linkIPBlacklist;
    private WinButton btnIPBlacklist;
    private WinPanel panelWordBlacklist;
    private LinkLabel linkWordBlacklist;
    private WinButton btnWordBlacklist;
    private WinPanel panelEmailBlacklist;
    private LinkLabel linkEmailBlacklist;
    private WinButton btnEmailBlacklist;
    private Label lblGroupBlacklist;
    private Panel panel11;
    private PictureBox pictureBox2;
    /// <summary>
    /// Holds every whitelist row, including the learning checkbox and Exclusions button;
    /// UpdateSecurity enables it only with edit permission.
    /// </summary>
    private Panel panelWhitelistOptions;
    /// <summary>
    /// Holds the three blacklist rows; it is enabled only with edit permission, like
    /// panelWhitelistOptions.
    /// </summary>
    private Panel panelBlacklistOptions;

    /// <summary>
    /// Opens the learning exclusions; its Enabled state follows chkEnableLearning each time
    /// CheckedChanged runs.
    /// </summary>
    private WinButton btnLearnExclude;
    private Panel panelLearningEx;
    private Panel panelLearningExLeft;
    private WinPanel panelGroupWhitelistEx;
    private WinButton btnIPWhitelist;

    #endregion

    #region Constructors

    public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
    {
      try
      {
        // Controls must exist before the font, size and text steps below touch them.
        InitializeComponent();

        // Layout size saved by Dispose is restored here, so the control reopens at its last stored
        // size.
        FontUtils.UpdateFont(this);
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        // Kept for the base class to raise status bar updates.
        StatusBarEvent = StatusbarEventHandler;
        // Localized strings replace the placeholder texts set in InitializeComponent.
        lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLCAPTION");
        lblDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLDESC");

        lblGroupWhitelist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_GROUPWHITELIST");
        linkEmailWhitelist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLWHITELISTEMAIL");
        chkEnableLearning.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_CHKWHITELISTLEARNING");
        btnLearnExclude.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLLEARNINGEXCLUDE");
        linkWordWhitelist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLWHITELISTWORD");
        linkIPWhitelist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLWHITELISTIP");

        lblGroupBlacklist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_GROUPBLACKLIST");
        linkEmailBlacklist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLBLACKLISTEMAIL");
        linkWordBlacklist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLBLACKLISTWORD");
        linkIPBlacklist.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_LBLBLACKLISTIP");

        contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
        toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");

        // Called after the checkbox text is assigned, so it works on the localized string rather
        // than the designer text.
        FontUtils.EnsureControlWidth(chkEnableLearning);
      }
      catch (Exception e)
      {
        // A failure during construction is reported in a dialog and not rethrown, so the caller
        // still gets an instance that may be only partly set up.
        frmException ef = new frmException(e);
        ef.ShowDialog();
      }
    }
    
    #endregion

    #region protected void Dispose(bool)
    /// <summary>
    /// Saves the current layout size before releasing components, pairing with LoadControlSize in
    /// the constructor; neither step runs when called from a finalizer (disposing false).
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion
    
    #region public override void ClearInformation()
    /// <summary>
    /// Left empty: UpdateInformation reads the setting from the table on every call, so no cached
    /// data is held here.
    /// </summary>
    public override void ClearInformation()
    {

    }
    #endregion

    #region public override void UpdateSecurity()
    public override void UpdateSecurity()
    {
      try
      {
        // Only owners see the folder properties tool and its separator.
        toolFolderProperties.Visible = Permissions.Owner;
        toolSep1.Visible = Permissions.Owner;

        // Disabling the option panels disables every link and button inside them; the handlers
        // also check Permissions.Edit themselves.
        panelWhitelistOptions.Enabled = Permissions.Edit;
        panelBlacklistOptions.Enabled = Permissions.Edit;
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion

    #region public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar)
    /// <summary>
    /// Adds this page's tools to the host toolbar. Unlike UpdateContextMenu, it does not clear the
    /// host toolbar first.
    /// </summary>
    public override void UpdateToolbar(SmartToolBar toolbar)
    {
      try
      {
        int i;

        // Loop through toolbar collection
        for (i = 0; i < smartToolBar1.Items.Count; i++)
        {
          // The same Tool objects are added, so their Click handlers still run
          // contextMenuFolderProperties_Click on this page.
          toolbar.Items.Add(smartToolBar1.Items[i]);
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion

    #region public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem)
    public override void UpdateContextMenu(PopupMenuItem contextMenu)
    {
      try
      {
        int i;

        // The host menu is cleared first so it shows only this page's items.
        contextMenu.Items.Clear();

        // Loop through context menu parent collection
        for (i = 0; i < contextMenuParent.Items.Count; i++)
        {
          // The same menu item objects are added, keeping their Click wiring to this page.
          contextMenu.Items.Add(contextMenuParent.Items[i]);
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion

    #region public override void UpdateInformation()
    public override void UpdateInformation()
    {
      try
      {
        // While Loading is true, setting chkEnableLearning.Checked raises CheckedChanged, but the
        // handler skips the save; it still syncs the Exclusions button.
        Loading = true;

        // The settings table is opened over the configuration pipe for this one read and disposed
        // at the end of the block.
        using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting whitelist = tableSettings.GetSettingByName("PPE_AS_WL_AUTOLEARN");

          // On first use no auto-learn setting exists, so a system setting is created with both
          // flags false and an empty exception list. chkEnableLearning_CheckedChanged and
          // btnLearnExclude_Click depend on this, because they throw if the setting is missing.
          if (whitelist == null)
          {
            whitelist = tableSettings.UpdateSetting(Installation.User, SettingTypeEnum.System, "PPE_AS_WL_AUTOLEARN",
              SettingVersionEnum.Version1, new WhitelistAutoLearn(false, false, new List<IFilterExpression>()));
          }

          // The checkbox shows the stored Enable flag.
          chkEnableLearning.Checked = (whitelist.Data as IWhitelistAutoLearn).Enable;
        }

        Loading = false;
      }
      catch (Exception ex)
      {
        // Loading is cleared on failure as well; otherwise later user toggles would never be
        // saved.
        Loading = false;
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion

    #region private void contextMenuFolderProperties_Click(...)
    private void contextMenuFolderProperties_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        // Checked here because the menu item, unlike the toolbar tool, is not hidden for
        // non-owners.
        if (Permissions.Owner)
        {
          Folder.FolderProperties(FindForm(), false);
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion

    #region Whitelist events
    /// <summary>
    /// Saves the checkbox state into the auto-learn setting. The setting is read again from the
    /// table, not cached from UpdateInformation, and written back under its existing type, name and
    /// version.
    /// </summary>
    private void chkEnableLearning_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
      if (!Loading)
      {
        using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting whitelist = tableSettings.GetSettingByName("PPE_AS_WL_AUTOLEARN");

          // The setting is expected to have been created by UpdateInformation before any user
          // toggle.
          if (whitelist == null)
          {
            throw new Exception("Whitelist settings not found");
          }

          (whitelist.Data as IWhitelistAutoLearn).Enable = chkEnableLearning.Checked;
          tableSettings.UpdateSetting(Installation.User, whitelist.Type, whitelist.Name, whitelist.Version, whitelist.Data);
        }
      }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }

      // Runs outside the try block and regardless of Loading, so the Exclusions button follows the
      // checkbox on loads, on user toggles and after a failed save.
      btnLearnExclude.Enabled = chkEnableLearning.Checked;
    }

    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkLearnExclude_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnLearnExclude_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the exclusion list for whitelist auto-learning. Until the setting's ExcludeChecked
    /// flag is true, it first offers to seed that list with the local mail domains. Answering No
    /// leaves the flag false, so the question is asked again on the next click. The property pages
    /// open in both cases.
    /// </summary>
    private void btnLearnExclude_Click(object sender, EventArgs e)
    {
      if (!Loading)
      {

        using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          ISetting whitelist = tableSettings.GetSettingByName("PPE_AS_WL_AUTOLEARN");

          if (whitelist == null)
          {
            throw new Exception("Whitelist settings not found");
          }

          // The && short-circuits: once ExcludeChecked is true, the question is not shown and no
          // domains are added.
          if (!(whitelist.Data as IWhitelistAutoLearn).ExcludeChecked && 
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_BWLIST_WEXCLUDE_QUESTION"),
            ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) == DialogResult.Yes)
            {
              using (TableLicensedUser tableLicensedUsers = new TableLicensedUser(
                Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // Collects each distinct domain once across all licensed users.
              List<string> listDomains = new List<string>();
              foreach (ILicensedUser user in tableLicensedUsers.LicensedUsers)
              {
                // Only users of type Mail or MailGroup supply domains; all other user types are
                // skipped.
                if (user.Type == UserTypeEnum.Mail || user.Type == UserTypeEnum.MailGroup)
                {
                  // Empty addresses and addresses without an "@" are skipped before parsing.
                  if (!String.IsNullOrEmpty(user.EmailAddress) && user.EmailAddress.Contains("@"))
                  {
                    // The address is lowercased before parsing, so two users whose addresses
                    // differ only in case give one domain entry.
                    IEmailAddress add = new EmailAddress(user.EmailAddress.ToLower());
                    if (!listDomains.Contains(add.EmailDomain))
                    {
                      listDomains.Add(add.EmailDomain);
                    }
                  }
                }
              }

              // Each domain is appended as a MatchEnds expression. Existing entries in Exceptions
              // are not compared, so only duplicates within this batch are avoided.
              foreach (string domain in listDomains)
              {
                (whitelist.Data as IWhitelistAutoLearn).Exceptions.Add(new FilterExpression(domain,
                  FilterExpressionTypeEnum.MatchEnds, false));
              }
            }

            (whitelist.Data as IWhitelistAutoLearn).ExcludeChecked = true;
            // ExcludeChecked and the new exceptions are saved together in one update.
            tableSettings.UpdateSetting(Installation.User, whitelist.Type, whitelist.Name, whitelist.Version, whitelist.Data);
          }

          // Shows the property pages that the folder's component supplies for the auto-learn data,
          // passing the whole setting as the edited item.
          Folder.ItemProperties(FindForm(),
            Folder.Component.GetPropertyPages(whitelist.Data as IWhitelistAutoLearn),
            whitelist, ResourceUtils.GetString("PP4_ANTISPAM_BWLIST_PROPERTIES_WEXCLUDE_CAPTION"),
            ResourceUtils.GetString("PP4_ANTISPAM_BWLIST_PROPERTIES_WEXCLUDE_TITLE"),
            ResourceUtils.GetString("PP4_ANTISPAM_BWLIST_PROPERTIES_WEXCLUDE_TITLEDESC"),
            "", "WHITELISTEXCLUDE", false);

          // Brings the hosting form back to the front after the properties dialog closes.
          FindForm().BringToFront();
        }
      }
    }

    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkEmailWhitelist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnEmailWhitelist_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the predefined e-mail whitelist filter. It creates the filter on first use and, when
    /// Ctrl is held during the click and the user confirms, first deletes every entry in it.
    /// </summary>
    private void btnEmailWhitelist_Click(object sender, EventArgs e)
    {
      // Without edit permission, the handler returns silently.
      if (!Permissions.Edit)
      {
        return;
      }

      try
      {
        // The property pages come from the separately loaded filters component; if it is not
        // loaded, the handler stops with an error dialog.
        IAlbeNixEmailComponent filters = Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
      
        if (filters == null)
        {
          throw new Exception("Filter component not found");
        }

        using (TableFilter tableFilter = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          // There is at most one lookup result for this predefined type; when none exists, an
          // Email filter is created and named after the enum value, with a new Guid.
          IFilter filter = tableFilter.GetFilterByPredefinedType(PredefinedFilterTypeEnum.EmailWhitelist);
          if (filter == null)
          {
            filter = tableFilter.AddFilter(Installation.User, Folder, FilterTypeEnum.Email, PredefinedFilterTypeEnum.EmailWhitelist,
              PredefinedFilterTypeEnum.EmailWhitelist.ToString(), "", false, false, 0, Guid.NewGuid(), null);
          }

          // Control.ModifierKeys is read when the handler runs, so Ctrl must still be held at that
          // moment; the confirmation uses a warning icon because the purge cannot be undone here.
          if ((Control.ModifierKeys & Keys.Control) == Keys.Control && MessageBox.Show(FindForm(),
            ResourceUtils.GetString("PP4_FILTERS_PURGE_CONTENT"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            using (TableFilterElem tableFilterElem = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            using (ProgressForm progress = new ProgressForm(FindForm(),
              ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), false))
            {
              List<IFilterElem> elemlist = null;
              int iIndex = 0;

              // Entries are read in batches of up to 1000 and deleted one by one until ReadNext
              // returns false.
              while (tableFilterElem.ReadNext(filter, 1000, out elemlist))
              {
                foreach (IFilterElem elem in elemlist)
                {
                  tableFilterElem.DeleteFilterElem(elem);
                }

                // Running total for the progress text. For example, batches of 1000, 1000 and 500
                // show 1000, 2000 and then 2500.
                iIndex += elemlist.Count;
                progress.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", iIndex));
              }
            }
          }

          // Opens the filter's property pages whether or not a purge ran.
          Folder.ItemProperties(FindForm(), filters.GetPropertyPages(PredefinedFilterTypeEnum.EmailWhitelist), filter,
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_EMAILWHITELISTNAME_CAPTION"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_EMAILWHITELISTNAME_TITLE"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_EMAILWHITELISTNAME_TITLEDESC"),
            "", "EMAILWHITELIST", false);

          FindForm().BringToFront();
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }

    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkWordWhitelist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnWordWhitelist_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the predefined word whitelist filter and creates a Word filter on first use. No purge
    /// option is offered here.
    /// </summary>
    private void btnWordWhitelist_Click(object sender, EventArgs e)
    {
      if (!Permissions.Edit)
      {
        return;
      }

      try
      {
        // The filters component is looked up through the folder's installation, cast to the e-mail
        // installation interface.
        IAlbeNixEmailComponent filters = ((Folder.Installation as IAlbeNixEmailInstallation).GetComponent("AlbeNix.Email.Admin.Component.Filters.dll"));
      
        if (filters == null)
        {
          throw new Exception("Filter component not found");
        }

        using (TableFilter tableFilter = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          IFilter filter = tableFilter.GetFilterByPredefinedType(PredefinedFilterTypeEnum.WordWhitelist);
          if (filter == null)
          {
            filter = tableFilter.AddFilter(Installation.User, Folder, FilterTypeEnum.Word,
              PredefinedFilterTypeEnum.WordWhitelist, PredefinedFilterTypeEnum.WordWhitelist.ToString(),
              "", false, false, 0, Guid.NewGuid(), null);
          }

          Folder.ItemProperties(FindForm(), filters.GetPropertyPages(PredefinedFilterTypeEnum.WordWhitelist), filter,
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_WORDWHITELISTNAME_CAPTION"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_WORDWHITELISTNAME_TITLE"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_WORDWHITELISTNAME_TITLEDESC"),
            "", "WORDWHITELIST", false);

          FindForm().BringToFront();
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    
    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkIPWhitelist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnIPWhitelist_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the whitelist IP range. It creates the range on first use and offers the same
    /// Ctrl-click purge as the e-mail lists, this time over IP range entries.
    /// </summary>
    private void btnIPWhitelist_Click(object sender, EventArgs e)
    {
      if (!Permissions.Edit)
      {
        return;
      }

      try
      {
        // The IP property pages come from the IP anti-spam component; if it is not loaded, the
        // handler stops with an error dialog.
        IAlbeNixEmailComponent ipfilter = Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.IP.dll");
      
        if (ipfilter == null)
        {
          throw new Exception("IP filter component not found");
        }

        using (TableIpRange tableIpRange = new TableIpRange(Installation,
          Installation.AlbeNixComputer.Pipes.Configuration))
        {
          // The range is looked up by its type; when missing, it is created with the table's next
          // order id and External scope, and named after the enum value.
          IIpRange range = tableIpRange.GetIpRangeByType(IpRangeTypeEnum.Whitelist);
          if (range == null)
          {
            range = tableIpRange.AddIpRange(Installation.User, tableIpRange.NextOrderId, Folder,
              IpRangeTypeEnum.Whitelist, IpRangeScopeEnum.External, IpRangeTypeEnum.Whitelist.ToString(),
              "", true, true, null, false);
          }

          if ((Control.ModifierKeys & Keys.Control) == Keys.Control && MessageBox.Show(FindForm(),
            ResourceUtils.GetString("PP4_FILTERS_PURGE_CONTENT"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            using (TableIPRangeElem tableIPRangeElem = new TableIPRangeElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            using (ProgressForm progress = new ProgressForm(FindForm(),
              ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), false))
            {
              List<IIpRangeElem> elemlist = null;
              int iIndex = 0;

              // Entries are deleted in batches of up to 1000 while ReadNext keeps returning a
              // batch, and the progress text shows the running total.
              while (tableIPRangeElem.ReadNext(range, 1000, out elemlist))
              {
                foreach (IIpRangeElem elem in elemlist)
                {
                  tableIPRangeElem.DeleteIpRangeElem(elem);
                }

                iIndex += elemlist.Count;
                progress.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", iIndex));
              }
            }
          }

          // Opens the range's property pages whether or not a purge ran.
          Folder.ItemProperties(FindForm(), ipfilter.GetPropertyPages(IpRangeTypeEnum.Whitelist), range,
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPWHITELISTNAME_CAPTION"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPWHITELISTNAME_TITLE"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPWHITELISTNAME_TITLEDESC"),
            "", "IPWHITELIST", false);

          FindForm().BringToFront();
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }
    #endregion

    #region Blacklist events
    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkEmailBlacklist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnEmailBlacklist_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the predefined e-mail blacklist filter. It follows the same steps as
    /// btnEmailWhitelist_Click and writes an info log line before each major step.
    /// </summary>
    private void btnEmailBlacklist_Click(object sender, EventArgs e)
    {
      if (!Permissions.Edit)
      {
        return;
      }

      try
      {
        // The log lines mark how far the handler got if it fails before reaching the properties
        // dialog.
        Installation.AlbeNixComputer.Log.Info("btnEmailBlacklist_Click: Start");
        IAlbeNixEmailComponent filters = Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");

        if (filters == null)
        {
          throw new Exception("Filter component not found");
        }

        Installation.AlbeNixComputer.Log.Info("btnEmailBlacklist_Click: Got filter component");
        using (TableFilter tableFilter = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          // When missing, an Email filter is created for this predefined blacklist type.
          IFilter filter = tableFilter.GetFilterByPredefinedType(PredefinedFilterTypeEnum.EmailBlacklist);
          if (filter == null)
          {
            Installation.AlbeNixComputer.Log.Info("btnEmailBlacklist_Click: Filter not found, adding new filter");
            filter = tableFilter.AddFilter(Installation.User, Folder, FilterTypeEnum.Email, PredefinedFilterTypeEnum.EmailBlacklist,
              PredefinedFilterTypeEnum.EmailBlacklist.ToString(),
              "", false, false, 0, Guid.NewGuid(), null);
          }

          // A Ctrl-click with confirmation deletes all existing entries before the dialog opens.
          if ((Control.ModifierKeys & Keys.Control) == Keys.Control && MessageBox.Show(FindForm(),
            ResourceUtils.GetString("PP4_FILTERS_PURGE_CONTENT"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            using (TableFilterElem tableFilterElem = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            using (ProgressForm progress = new ProgressForm(FindForm(),
              ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), false))
            {
              List<IFilterElem> elemlist = null;
              int iIndex = 0;

              // Deletes entries in batches of up to 1000 until ReadNext returns false.
              while (tableFilterElem.ReadNext(filter, 1000, out elemlist))
              {
                foreach (IFilterElem elem in elemlist)
                {
                  tableFilterElem.DeleteFilterElem(elem);
                }

                iIndex += elemlist.Count;
                progress.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", iIndex));
              }
            }
          }

          Installation.AlbeNixComputer.Log.Info("btnEmailBlacklist_Click: Obtaining property pages");
          // The pages are fetched into a local so the log lines can show whether fetching or
          // opening them failed.
          ucBaseWizard[] propPages = filters.GetPropertyPages(PredefinedFilterTypeEnum.EmailBlacklist);
          Installation.AlbeNixComputer.Log.Info("btnEmailBlacklist_Click: Opening filter properties");
          Folder.ItemProperties(FindForm(), propPages, filter,
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_EMAILBLACKLISTNAME_CAPTION"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_EMAILBLACKLISTNAME_TITLE"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_EMAILBLACKLISTNAME_TITLEDESC"),
            "", "EMAILBLACKLIST", false);

          FindForm().BringToFront();
        }
        // Not reached when an exception is thrown, so a missing "End" entry in the log shows a
        // failed run.
        Installation.AlbeNixComputer.Log.Info("btnEmailBlacklist_Click: End");
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }

    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkWordBlacklist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnWordBlacklist_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the predefined word blacklist filter and creates a Word filter on first use. Like the
    /// word whitelist, it has no purge option.
    /// </summary>
    private void btnWordBlacklist_Click(object sender, EventArgs e)
    {
      if (!Permissions.Edit)
      {
        return;
      }

      try
      {
        IAlbeNixEmailComponent filters = Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
      
        if (filters == null)
        {
          throw new Exception("Filter component not found");
        }

        using (TableFilter tableFilter = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          IFilter filter = tableFilter.GetFilterByPredefinedType(PredefinedFilterTypeEnum.WordBlacklist);
          if (filter == null)
          {
            filter = tableFilter.AddFilter(Installation.User, Folder, FilterTypeEnum.Word,
              PredefinedFilterTypeEnum.WordBlacklist, PredefinedFilterTypeEnum.WordBlacklist.ToString(), "",
              false, false, 0, Guid.NewGuid(), null);
          }

          Folder.ItemProperties(FindForm(), filters.GetPropertyPages(PredefinedFilterTypeEnum.WordBlacklist), filter,
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_WORDBLACKLISTNAME_CAPTION"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_WORDBLACKLISTNAME_TITLE"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_WORDBLACKLISTNAME_TITLEDESC"),
            "", "WORDBLACKLIST", false);

          FindForm().BringToFront();
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }

    /// <summary>
    /// Routes a link click to the same code as the button.
    /// </summary>
    private void linkIPBlacklist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      btnIPBlacklist_Click(sender, new EventArgs());
    }
    /// <summary>
    /// Opens the blacklist IP range. It follows the same steps as btnIPWhitelist_Click, including
    /// creation on first use and the Ctrl-click purge.
    /// </summary>
    private void btnIPBlacklist_Click(object sender, EventArgs e)
    {
      if (!Permissions.Edit)
      {
        return;
      }

      try
      {
        IAlbeNixEmailComponent ipfilter = Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.IP.dll");
        if (ipfilter == null)
        {
          throw new Exception("IP filter component not found");
        }

        using (TableIpRange tableIpRange = new TableIpRange(Installation,
          Installation.AlbeNixComputer.Pipes.Configuration))
        {
          IIpRange range = tableIpRange.GetIpRangeByType(IpRangeTypeEnum.Blacklist);
          if (range == null)
          {
            // A missing range is created with the next order id and External scope, and named
            // after the Blacklist enum value.
            range = tableIpRange.AddIpRange(Installation.User, tableIpRange.NextOrderId, Folder,
              IpRangeTypeEnum.Blacklist, IpRangeScopeEnum.External, IpRangeTypeEnum.Blacklist.ToString(),
              "", true, true, null, false);
          }

          if ((Control.ModifierKeys & Keys.Control) == Keys.Control && MessageBox.Show(FindForm(),
            ResourceUtils.GetString("PP4_FILTERS_PURGE_CONTENT"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            using (TableIPRangeElem tableIPRangeElem = new TableIPRangeElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            using (ProgressForm progress = new ProgressForm(FindForm(),
              ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), false))
            {
              List<IIpRangeElem> elemlist = null;
              int iIndex = 0;

              // Entries are deleted in batches of up to 1000 while ReadNext keeps returning a
              // batch.
              while (tableIPRangeElem.ReadNext(range, 1000, out elemlist))
              {
                foreach (IIpRangeElem elem in elemlist)
                {
                  tableIPRangeElem.DeleteIpRangeElem(elem);
                }

                iIndex += elemlist.Count;
                progress.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", iIndex));
              }
            }
          }

          // The blacklist pages come from the IP anti-spam component located above.
          Folder.ItemProperties(FindForm(), ipfilter.GetPropertyPages(IpRangeTypeEnum.Blacklist), range,
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPBLACKLISTNAME_CAPTION"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPBLACKLISTNAME_TITLE"),
            ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPBLACKLISTNAME_TITLEDESC"),
            "", "IPBLACKLIST", false);

          FindForm().BringToFront();
        }
      }
      catch (Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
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
      this.panel1 = new System.Windows.Forms.Panel();
      this.panelGroupBlacklist = new Xceed.Editors.WinPanel();
      this.winPanel3 = new Xceed.Editors.WinPanel();
      this.winPanel4 = new Xceed.Editors.WinPanel();
      this.panelBlacklistOptions = new System.Windows.Forms.Panel();
      this.panelIPBlacklist = new Xceed.Editors.WinPanel();
      this.linkIPBlacklist = new System.Windows.Forms.LinkLabel();
      this.btnIPBlacklist = new Xceed.Editors.WinButton();
      this.panelWordBlacklist = new Xceed.Editors.WinPanel();
      this.linkWordBlacklist = new System.Windows.Forms.LinkLabel();
      this.btnWordBlacklist = new Xceed.Editors.WinButton();
      this.panelEmailBlacklist = new Xceed.Editors.WinPanel();
      this.linkEmailBlacklist = new System.Windows.Forms.LinkLabel();
      this.btnEmailBlacklist = new Xceed.Editors.WinButton();
      this.lblGroupBlacklist = new System.Windows.Forms.Label();
      this.panel11 = new System.Windows.Forms.Panel();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.panelGroupWhitelistEx = new Xceed.Editors.WinPanel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panelWhitelistMain = new Xceed.Editors.WinPanel();
      this.panelWhitelistOptions = new System.Windows.Forms.Panel();
      this.panelIPWhitelist = new Xceed.Editors.WinPanel();
      this.linkIPWhitelist = new System.Windows.Forms.LinkLabel();
      this.btnIPWhitelist = new Xceed.Editors.WinButton();
      this.panelWordWhitelist = new Xceed.Editors.WinPanel();
      this.linkWordWhitelist = new System.Windows.Forms.LinkLabel();
      this.btnWordWhitelist = new Xceed.Editors.WinButton();
      this.panel23 = new System.Windows.Forms.Panel();
      this.panelLearningEx = new System.Windows.Forms.Panel();
      this.btnLearnExclude = new Xceed.Editors.WinButton();
      this.chkEnableLearning = new Xceed.Editors.WinCheckBox();
      this.panelLearningExLeft = new System.Windows.Forms.Panel();
      this.panelEmailWhitelist = new Xceed.Editors.WinPanel();
      this.linkEmailWhitelist = new System.Windows.Forms.LinkLabel();
      this.btnEmailWhitelist = new Xceed.Editors.WinButton();
      this.lblGroupWhitelist = new System.Windows.Forms.Label();
      this.panel21 = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.panelTopLine = new System.Windows.Forms.Panel();
      this.lblDesc = new System.Windows.Forms.Label();
      this.panel12 = new System.Windows.Forms.Panel();
      this.panelLeft2 = new System.Windows.Forms.Panel();
      this.panelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
      this.panel1.SuspendLayout();
      this.panelGroupBlacklist.SuspendLayout();
      this.winPanel3.SuspendLayout();
      this.winPanel4.SuspendLayout();
      this.panelBlacklistOptions.SuspendLayout();
      this.panelIPBlacklist.SuspendLayout();
      this.panelWordBlacklist.SuspendLayout();
      this.panelEmailBlacklist.SuspendLayout();
      this.panelGroupWhitelistEx.SuspendLayout();
      this.winPanel1.SuspendLayout();
      this.panelWhitelistMain.SuspendLayout();
      this.panelWhitelistOptions.SuspendLayout();
      this.panelIPWhitelist.SuspendLayout();
      this.panelWordWhitelist.SuspendLayout();
      this.panelLearningEx.SuspendLayout();
      this.panelEmailWhitelist.SuspendLayout();
      this.panelTopLine.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelTop
      // 
      this.panelTop.BackColor = System.Drawing.Color.FromArgb(((byte)(15)), ((byte)(48)), ((byte)(99)));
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
      this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
      this.smartToolBar1.Items.AddRange(new object[] {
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
      this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(
        this.contextMenuFolderProperties_Click);
      // 
      // contextMenuBar
      // 
      this.contextMenuBar.Items.AddRange(new object[] {
                                                      this.contextMenuParent});
      this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
      this.contextMenuBar.Name = "contextMenuBar";
      this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
      this.contextMenuBar.TabIndex = 62;
      this.contextMenuBar.Text = "contextMenuBar";
      this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.VisualStudio;
      this.contextMenuBar.Visible = false;
      // 
      // contextMenuParent
      // 
      this.contextMenuParent.Items.AddRange(new object[] {
                                                        this.contextMenuFolderProperties});
      this.contextMenuParent.Text = "contextMenuParent";
      // 
      // contextMenuFolderProperties
      // 
      this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject(
        "contextMenuFolderProperties.Image")));
      this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
      this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(
        this.contextMenuFolderProperties_Click);
      // 
      // toolSep1
      // 
      this.toolSep1.Cursor = System.Windows.Forms.Cursors.Default;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.panelGroupBlacklist);
      this.panel1.Controls.Add(this.panelGroupWhitelistEx);
      this.panel1.Controls.Add(this.panelTopLine);
      this.panel1.Controls.Add(this.panel12);
      this.panel1.Controls.Add(this.panelLeft2);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 90);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(648, 386);
      this.panel1.TabIndex = 72;
      // 
      // panelGroupBlacklist
      // 
      this.panelGroupBlacklist.Controls.Add(this.winPanel3);
      this.panelGroupBlacklist.Controls.Add(this.panel11);
      this.panelGroupBlacklist.Controls.Add(this.pictureBox2);
      this.panelGroupBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGroupBlacklist.DockPadding.All = 5;
      this.panelGroupBlacklist.Location = new System.Drawing.Point(8, 196);
      this.panelGroupBlacklist.Name = "panelGroupBlacklist";
      this.panelGroupBlacklist.Size = new System.Drawing.Size(632, 116);
      this.panelGroupBlacklist.TabIndex = 1;
      // 
      // winPanel3
      // 
      this.winPanel3.Controls.Add(this.winPanel4);
      this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel3.Location = new System.Drawing.Point(5, 12);
      this.winPanel3.Name = "winPanel3";
      this.winPanel3.Size = new System.Drawing.Size(622, 99);
      this.winPanel3.TabIndex = 88;
      this.winPanel3.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // winPanel4
      // 
      this.winPanel4.Controls.Add(this.panelBlacklistOptions);
      this.winPanel4.Controls.Add(this.lblGroupBlacklist);
      this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel4.Location = new System.Drawing.Point(0, 0);
      this.winPanel4.Name = "winPanel4";
      this.winPanel4.Size = new System.Drawing.Size(622, 99);
      this.winPanel4.TabIndex = 88;
      // 
      // panelBlacklistOptions
      // 
      this.panelBlacklistOptions.Controls.Add(this.panelIPBlacklist);
      this.panelBlacklistOptions.Controls.Add(this.panelWordBlacklist);
      this.panelBlacklistOptions.Controls.Add(this.panelEmailBlacklist);
      this.panelBlacklistOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelBlacklistOptions.Location = new System.Drawing.Point(0, 16);
      this.panelBlacklistOptions.Name = "panelBlacklistOptions";
      this.panelBlacklistOptions.Size = new System.Drawing.Size(622, 132);
      this.panelBlacklistOptions.TabIndex = 80;
      // 
      // panelIPBlacklist
      // 
      this.panelIPBlacklist.Controls.Add(this.linkIPBlacklist);
      this.panelIPBlacklist.Controls.Add(this.btnIPBlacklist);
      this.panelIPBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelIPBlacklist.DockPadding.Bottom = 2;
      this.panelIPBlacklist.DockPadding.Right = 2;
      this.panelIPBlacklist.DockPadding.Top = 2;
      this.panelIPBlacklist.Location = new System.Drawing.Point(0, 52);
      this.panelIPBlacklist.Name = "panelIPBlacklist";
      this.panelIPBlacklist.Size = new System.Drawing.Size(622, 26);
      this.panelIPBlacklist.TabIndex = 2;
      // 
      // linkIPBlacklist
      // 
      this.linkIPBlacklist.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkIPBlacklist.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkIPBlacklist.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkIPBlacklist.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkIPBlacklist.Location = new System.Drawing.Point(30, 2);
      this.linkIPBlacklist.Name = "linkIPBlacklist";
      this.linkIPBlacklist.Size = new System.Drawing.Size(590, 22);
      this.linkIPBlacklist.TabIndex = 94;
      this.linkIPBlacklist.TabStop = true;
      this.linkIPBlacklist.Text = "ip whitelist";
      this.linkIPBlacklist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkIPBlacklist.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkIPBlacklist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
        this.linkIPBlacklist_LinkClicked);
      // 
      // btnIPBlacklist
      // 
      this.btnIPBlacklist.CanSelect = false;
      this.btnIPBlacklist.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnIPBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("btnIPBlacklist.Image")));
      this.btnIPBlacklist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnIPBlacklist.Location = new System.Drawing.Point(0, 2);
      this.btnIPBlacklist.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
      this.btnIPBlacklist.Name = "btnIPBlacklist";
      this.btnIPBlacklist.Size = new System.Drawing.Size(30, 22);
      this.btnIPBlacklist.TabIndex = 6;
      this.btnIPBlacklist.TabStop = false;
      this.btnIPBlacklist.Click += new System.EventHandler(this.btnIPBlacklist_Click);
      // 
      // panelWordBlacklist
      // 
      this.panelWordBlacklist.Controls.Add(this.linkWordBlacklist);
      this.panelWordBlacklist.Controls.Add(this.btnWordBlacklist);
      this.panelWordBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelWordBlacklist.DockPadding.Bottom = 2;
      this.panelWordBlacklist.DockPadding.Right = 2;
      this.panelWordBlacklist.DockPadding.Top = 2;
      this.panelWordBlacklist.Location = new System.Drawing.Point(0, 26);
      this.panelWordBlacklist.Name = "panelWordBlacklist";
      this.panelWordBlacklist.Size = new System.Drawing.Size(622, 26);
      this.panelWordBlacklist.TabIndex = 1;
      // 
      // linkWordBlacklist
      // 
      this.linkWordBlacklist.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkWordBlacklist.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkWordBlacklist.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkWordBlacklist.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkWordBlacklist.Location = new System.Drawing.Point(30, 2);
      this.linkWordBlacklist.Name = "linkWordBlacklist";
      this.linkWordBlacklist.Size = new System.Drawing.Size(590, 22);
      this.linkWordBlacklist.TabIndex = 94;
      this.linkWordBlacklist.TabStop = true;
      this.linkWordBlacklist.Text = "word whitelist";
      this.linkWordBlacklist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkWordBlacklist.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkWordBlacklist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
        this.linkWordBlacklist_LinkClicked);
      // 
      // btnWordBlacklist
      // 
      this.btnWordBlacklist.CanSelect = false;
      this.btnWordBlacklist.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnWordBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("btnWordBlacklist.Image")));
      this.btnWordBlacklist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnWordBlacklist.Location = new System.Drawing.Point(0, 2);
      this.btnWordBlacklist.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
      this.btnWordBlacklist.Name = "btnWordBlacklist";
      this.btnWordBlacklist.Size = new System.Drawing.Size(30, 22);
      this.btnWordBlacklist.TabIndex = 6;
      this.btnWordBlacklist.TabStop = false;
      this.btnWordBlacklist.Click += new System.EventHandler(this.btnWordBlacklist_Click);
      // 
      // panelEmailBlacklist
      // 
      this.panelEmailBlacklist.Controls.Add(this.linkEmailBlacklist);
      this.panelEmailBlacklist.Controls.Add(this.btnEmailBlacklist);
      this.panelEmailBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelEmailBlacklist.DockPadding.Bottom = 2;
      this.panelEmailBlacklist.DockPadding.Right = 2;
      this.panelEmailBlacklist.DockPadding.Top = 2;
      this.panelEmailBlacklist.Location = new System.Drawing.Point(0, 0);
      this.panelEmailBlacklist.Name = "panelEmailBlacklist";
      this.panelEmailBlacklist.Size = new System.Drawing.Size(622, 26);
      this.panelEmailBlacklist.TabIndex = 0;
      // 
      // linkEmailBlacklist
      // 
      this.linkEmailBlacklist.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkEmailBlacklist.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkEmailBlacklist.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkEmailBlacklist.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkEmailBlacklist.Location = new System.Drawing.Point(30, 2);
      this.linkEmailBlacklist.Name = "linkEmailBlacklist";
      this.linkEmailBlacklist.Size = new System.Drawing.Size(590, 22);
      this.linkEmailBlacklist.TabIndex = 94;
      this.linkEmailBlacklist.TabStop = true;
      this.linkEmailBlacklist.Text = "email whitelist";
      this.linkEmailBlacklist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkEmailBlacklist.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkEmailBlacklist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
        this.linkEmailBlacklist_LinkClicked);
      // 
      // btnEmailBlacklist
      // 
      this.btnEmailBlacklist.CanSelect = false;
      this.btnEmailBlacklist.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnEmailBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("btnEmailBlacklist.Image")));
      this.btnEmailBlacklist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnEmailBlacklist.Location = new System.Drawing.Point(0, 2);
      this.btnEmailBlacklist.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
      this.btnEmailBlacklist.Name = "btnEmailBlacklist";
      this.btnEmailBlacklist.Size = new System.Drawing.Size(30, 22);
      this.btnEmailBlacklist.TabIndex = 6;
      this.btnEmailBlacklist.TabStop = false;
      this.btnEmailBlacklist.Click += new System.EventHandler(this.btnEmailBlacklist_Click);
      // 
      // lblGroupBlacklist
      // 
      this.lblGroupBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblGroupBlacklist.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblGroupBlacklist.Location = new System.Drawing.Point(0, 0);
      this.lblGroupBlacklist.Name = "lblGroupBlacklist";
      this.lblGroupBlacklist.Size = new System.Drawing.Size(622, 16);
      this.lblGroupBlacklist.TabIndex = 0;
      this.lblGroupBlacklist.Text = "blacklist";
      // 
      // panel11
      // 
      this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel11.Location = new System.Drawing.Point(5, 7);
      this.panel11.Name = "panel11";
      this.panel11.Size = new System.Drawing.Size(622, 5);
      this.panel11.TabIndex = 90;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(5, 5);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(600, 2);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox2.TabIndex = 89;
      this.pictureBox2.TabStop = false;
      // 
      // panelGroupWhitelistEx
      // 
      this.panelGroupWhitelistEx.Controls.Add(this.winPanel1);
      this.panelGroupWhitelistEx.Controls.Add(this.panel21);
      this.panelGroupWhitelistEx.Controls.Add(this.pictureBox1);
      this.panelGroupWhitelistEx.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGroupWhitelistEx.DockPadding.All = 5;
      this.panelGroupWhitelistEx.Location = new System.Drawing.Point(8, 52);
      this.panelGroupWhitelistEx.Name = "panelGroupWhitelistEx";
      this.panelGroupWhitelistEx.Size = new System.Drawing.Size(632, 144);
      this.panelGroupWhitelistEx.TabIndex = 0;
      // 
      // winPanel1
      // 
      this.winPanel1.Controls.Add(this.panelWhitelistMain);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(5, 12);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(622, 127);
      this.winPanel1.TabIndex = 88;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // panelWhitelistMain
      // 
      this.panelWhitelistMain.Controls.Add(this.panelWhitelistOptions);
      this.panelWhitelistMain.Controls.Add(this.lblGroupWhitelist);
      this.panelWhitelistMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelWhitelistMain.Location = new System.Drawing.Point(0, 0);
      this.panelWhitelistMain.Name = "panelWhitelistMain";
      this.panelWhitelistMain.Size = new System.Drawing.Size(622, 127);
      this.panelWhitelistMain.TabIndex = 88;
      // 
      // panelWhitelistOptions
      // 
      this.panelWhitelistOptions.Controls.Add(this.panelIPWhitelist);
      this.panelWhitelistOptions.Controls.Add(this.panelWordWhitelist);
      this.panelWhitelistOptions.Controls.Add(this.panel23);
      this.panelWhitelistOptions.Controls.Add(this.panelLearningEx);
      this.panelWhitelistOptions.Controls.Add(this.panelEmailWhitelist);
      this.panelWhitelistOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelWhitelistOptions.Location = new System.Drawing.Point(0, 16);
      this.panelWhitelistOptions.Name = "panelWhitelistOptions";
      this.panelWhitelistOptions.Size = new System.Drawing.Size(622, 132);
      this.panelWhitelistOptions.TabIndex = 80;
      // 
      // panelIPWhitelist
      // 
      this.panelIPWhitelist.Controls.Add(this.linkIPWhitelist);
      this.panelIPWhitelist.Controls.Add(this.btnIPWhitelist);
      this.panelIPWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelIPWhitelist.DockPadding.Bottom = 2;
      this.panelIPWhitelist.DockPadding.Right = 2;
      this.panelIPWhitelist.DockPadding.Top = 2;
      this.panelIPWhitelist.Location = new System.Drawing.Point(0, 82);
      this.panelIPWhitelist.Name = "panelIPWhitelist";
      this.panelIPWhitelist.Size = new System.Drawing.Size(622, 26);
      this.panelIPWhitelist.TabIndex = 4;
      // 
      // linkIPWhitelist
      // 
      this.linkIPWhitelist.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkIPWhitelist.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkIPWhitelist.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkIPWhitelist.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkIPWhitelist.Location = new System.Drawing.Point(30, 2);
      this.linkIPWhitelist.Name = "linkIPWhitelist";
      this.linkIPWhitelist.Size = new System.Drawing.Size(590, 22);
      this.linkIPWhitelist.TabIndex = 94;
      this.linkIPWhitelist.TabStop = true;
      this.linkIPWhitelist.Text = "ip whitelist";
      this.linkIPWhitelist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkIPWhitelist.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkIPWhitelist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
        this.linkIPWhitelist_LinkClicked);
      // 
      // btnIPWhitelist
      // 
      this.btnIPWhitelist.CanSelect = false;
      this.btnIPWhitelist.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnIPWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("btnIPWhitelist.Image")));
      this.btnIPWhitelist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnIPWhitelist.Location = new System.Drawing.Point(0, 2);
      this.btnIPWhitelist.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
      this.btnIPWhitelist.Name = "btnIPWhitelist";
      this.btnIPWhitelist.Size = new System.Drawing.Size(30, 22);
      this.btnIPWhitelist.TabIndex = 6;
      this.btnIPWhitelist.TabStop = false;
      this.btnIPWhitelist.Click += new System.EventHandler(this.btnIPWhitelist_Click);
      // 
      // panelWordWhitelist
      // 
      this.panelWordWhitelist.Controls.Add(this.linkWordWhitelist);
      this.panelWordWhitelist.Controls.Add(this.btnWordWhitelist);
      this.panelWordWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelWordWhitelist.DockPadding.Bottom = 2;
      this.panelWordWhitelist.DockPadding.Right = 2;
      this.panelWordWhitelist.DockPadding.Top = 2;
      this.panelWordWhitelist.Location = new System.Drawing.Point(0, 56);
      this.panelWordWhitelist.Name = "panelWordWhitelist";
      this.panelWordWhitelist.Size = new System.Drawing.Size(622, 26);
      this.panelWordWhitelist.TabIndex = 3;
      // 
      // linkWordWhitelist
      // 
      this.linkWordWhitelist.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkWordWhitelist.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkWordWhitelist.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkWordWhitelist.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkWordWhitelist.Location = new System.Drawing.Point(30, 2);
      this.linkWordWhitelist.Name = "linkWordWhitelist";
      this.linkWordWhitelist.Size = new System.Drawing.Size(590, 22);
      this.linkWordWhitelist.TabIndex = 94;
      this.linkWordWhitelist.TabStop = true;
      this.linkWordWhitelist.Text = "word whitelist";
      this.linkWordWhitelist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkWordWhitelist.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkWordWhitelist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
        this.linkWordWhitelist_LinkClicked);
      // 
      // btnWordWhitelist
      // 
      this.btnWordWhitelist.CanSelect = false;
      this.btnWordWhitelist.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnWordWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("btnWordWhitelist.Image")));
      this.btnWordWhitelist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnWordWhitelist.Location = new System.Drawing.Point(0, 2);
      this.btnWordWhitelist.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
      this.btnWordWhitelist.Name = "btnWordWhitelist";
      this.btnWordWhitelist.Size = new System.Drawing.Size(30, 22);
      this.btnWordWhitelist.TabIndex = 6;
      this.btnWordWhitelist.TabStop = false;
      this.btnWordWhitelist.Click += new System.EventHandler(this.btnWordWhitelist_Click);
      // 
      // panel23
      // 
      this.panel23.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel23.Location = new System.Drawing.Point(0, 52);
      this.panel23.Name = "panel23";
      this.panel23.Size = new System.Drawing.Size(622, 4);
      this.panel23.TabIndex = 16;
      // 
      // panelLearningEx
      // 
      this.panelLearningEx.Controls.Add(this.btnLearnExclude);
      this.panelLearningEx.Controls.Add(this.chkEnableLearning);
      this.panelLearningEx.Controls.Add(this.panelLearningExLeft);
      this.panelLearningEx.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelLearningEx.DockPadding.Bottom = 2;
      this.panelLearningEx.DockPadding.Right = 2;
      this.panelLearningEx.DockPadding.Top = 2;
      this.panelLearningEx.Location = new System.Drawing.Point(0, 26);
      this.panelLearningEx.Name = "panelLearningEx";
      this.panelLearningEx.Size = new System.Drawing.Size(622, 26);
      this.panelLearningEx.TabIndex = 1;
      // 
      // btnLearnExclude
      // 
      this.btnLearnExclude.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnLearnExclude.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnLearnExclude.Location = new System.Drawing.Point(320, 2);
      this.btnLearnExclude.Name = "btnLearnExclude";
      this.btnLearnExclude.Size = new System.Drawing.Size(92, 22);
      this.btnLearnExclude.TabIndex = 1;
      this.btnLearnExclude.Text = "Exclusions";
      this.btnLearnExclude.Click += new System.EventHandler(this.btnLearnExclude_Click);
      // 
      // chkEnableLearning
      // 
      this.chkEnableLearning.Checked = false;
      this.chkEnableLearning.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkEnableLearning.Dock = System.Windows.Forms.DockStyle.Left;
      this.chkEnableLearning.Location = new System.Drawing.Point(32, 2);
      this.chkEnableLearning.Name = "chkEnableLearning";
      this.chkEnableLearning.Size = new System.Drawing.Size(288, 22);
      this.chkEnableLearning.TabIndex = 0;
      this.chkEnableLearning.Text = "Enable automatic learning from outgoing mail";
      this.chkEnableLearning.CheckedChanged += new System.EventHandler(this.chkEnableLearning_CheckedChanged);
      // 
      // panelLearningExLeft
      // 
      this.panelLearningExLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelLearningExLeft.Location = new System.Drawing.Point(0, 2);
      this.panelLearningExLeft.Name = "panelLearningExLeft";
      this.panelLearningExLeft.Size = new System.Drawing.Size(32, 22);
      this.panelLearningExLeft.TabIndex = 96;
      // 
      // panelEmailWhitelist
      // 
      this.panelEmailWhitelist.Controls.Add(this.linkEmailWhitelist);
      this.panelEmailWhitelist.Controls.Add(this.btnEmailWhitelist);
      this.panelEmailWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelEmailWhitelist.DockPadding.Bottom = 2;
      this.panelEmailWhitelist.DockPadding.Right = 2;
      this.panelEmailWhitelist.DockPadding.Top = 2;
      this.panelEmailWhitelist.Location = new System.Drawing.Point(0, 0);
      this.panelEmailWhitelist.Name = "panelEmailWhitelist";
      this.panelEmailWhitelist.Size = new System.Drawing.Size(622, 26);
      this.panelEmailWhitelist.TabIndex = 0;
      // 
      // linkEmailWhitelist
      // 
      this.linkEmailWhitelist.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkEmailWhitelist.Dock = System.Windows.Forms.DockStyle.Fill;
      this.linkEmailWhitelist.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkEmailWhitelist.LinkColor = System.Drawing.SystemColors.ControlText;
      this.linkEmailWhitelist.Location = new System.Drawing.Point(30, 2);
      this.linkEmailWhitelist.Name = "linkEmailWhitelist";
      this.linkEmailWhitelist.Size = new System.Drawing.Size(590, 22);
      this.linkEmailWhitelist.TabIndex = 94;
      this.linkEmailWhitelist.TabStop = true;
      this.linkEmailWhitelist.Text = "email whitelist";
      this.linkEmailWhitelist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkEmailWhitelist.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
      this.linkEmailWhitelist.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(
        this.linkEmailWhitelist_LinkClicked);
      // 
      // btnEmailWhitelist
      // 
      this.btnEmailWhitelist.CanSelect = false;
      this.btnEmailWhitelist.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnEmailWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("btnEmailWhitelist.Image")));
      this.btnEmailWhitelist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnEmailWhitelist.Location = new System.Drawing.Point(0, 2);
      this.btnEmailWhitelist.Margins = new Xceed.Editors.Margins(7, 0, 2, 0);
      this.btnEmailWhitelist.Name = "btnEmailWhitelist";
      this.btnEmailWhitelist.Size = new System.Drawing.Size(30, 22);
      this.btnEmailWhitelist.TabIndex = 6;
      this.btnEmailWhitelist.TabStop = false;
      this.btnEmailWhitelist.Click += new System.EventHandler(this.btnEmailWhitelist_Click);
      // 
      // lblGroupWhitelist
      // 
      this.lblGroupWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblGroupWhitelist.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblGroupWhitelist.Location = new System.Drawing.Point(0, 0);
      this.lblGroupWhitelist.Name = "lblGroupWhitelist";
      this.lblGroupWhitelist.Size = new System.Drawing.Size(622, 16);
      this.lblGroupWhitelist.TabIndex = 0;
      this.lblGroupWhitelist.Text = "whitelist";
      // 
      // panel21
      // 
      this.panel21.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel21.Location = new System.Drawing.Point(5, 7);
      this.panel21.Name = "panel21";
      this.panel21.Size = new System.Drawing.Size(622, 5);
      this.panel21.TabIndex = 90;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(5, 5);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(600, 2);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 89;
      this.pictureBox1.TabStop = false;
      // 
      // panelTopLine
      // 
      this.panelTopLine.Controls.Add(this.lblDesc);
      this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTopLine.DockPadding.All = 5;
      this.panelTopLine.Location = new System.Drawing.Point(8, 0);
      this.panelTopLine.Name = "panelTopLine";
      this.panelTopLine.Size = new System.Drawing.Size(632, 52);
      this.panelTopLine.TabIndex = 101;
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
      // panel12
      // 
      this.panel12.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel12.Location = new System.Drawing.Point(640, 0);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(8, 386);
      this.panel12.TabIndex = 100;
      // 
      // panelLeft2
      // 
      this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelLeft2.Location = new System.Drawing.Point(0, 0);
      this.panelLeft2.Name = "panelLeft2";
      this.panelLeft2.Size = new System.Drawing.Size(8, 386);
      this.panelLeft2.TabIndex = 99;
      // 
      // ucDefTaskpad
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panelTop);
      this.Controls.Add(this.smartToolBar1);
      this.Controls.Add(this.contextMenuBar);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucDefTaskpad";
      this.Size = new System.Drawing.Size(648, 476);
      this.panelTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panelGroupBlacklist.ResumeLayout(false);
      this.winPanel3.ResumeLayout(false);
      this.winPanel4.ResumeLayout(false);
      this.panelBlacklistOptions.ResumeLayout(false);
      this.panelIPBlacklist.ResumeLayout(false);
      this.panelWordBlacklist.ResumeLayout(false);
      this.panelEmailBlacklist.ResumeLayout(false);
      this.panelGroupWhitelistEx.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      this.panelWhitelistMain.ResumeLayout(false);
      this.panelWhitelistOptions.ResumeLayout(false);
      this.panelIPWhitelist.ResumeLayout(false);
      this.panelWordWhitelist.ResumeLayout(false);
      this.panelLearningEx.ResumeLayout(false);
      this.panelEmailWhitelist.ResumeLayout(false);
      this.panelTopLine.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
