/*
 * A user control for a monitoring folder view. It lays out an item grid, a folder tree, a details
 * tab strip, a message header toolbar, paging buttons and context menus. The constructor builds
 * the designer controls, restores the saved size under the Loading guard, keeps the status bar
 * handler and fills in all localized texts. The host then calls UpdateSecurity to apply
 * permissions and the paging and sort settings from the configuration table, and hands its own
 * toolbar and context menu to UpdateToolbar and UpdateContextMenu so this control's tools and
 * items are added there. Each method catches its exceptions and shows them in a modal frmException
 * dialog instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using QuariTo.AlbeNix.Email.Admin.Common;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

using Xceed.Grid;
using Xceed.SmartUI.Controls.TabStrip;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.MenuBar;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class ucDefTasklist : ucBaseTasklist
    {
        private System.Windows.Forms.Panel panelTop;
        internal System.Windows.Forms.Label lblCaption;
        internal System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Panel panelLeft2;
        private System.Windows.Forms.Panel panelBottom;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelRight;
        /// <summary>
        /// Tools collected here are not used in place; UpdateToolbar adds each of them to the
        /// toolbar supplied by the host.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
        /// <summary>
        /// Images that the image column's XceedImageViewer draws for the grid cells, wired up in
        /// the constructor.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
        /// <summary>
        /// Holds the context menu entries that UpdateContextMenu copies into the host's popup menu;
        /// its folder entries are shown or hidden by PoppingContextMenu.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuDeleteFolder;

        private System.Windows.Forms.Panel panelDetails;
        private Xceed.Grid.Column colDateSent;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column colSender;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column colRecipients;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.Column colSubject;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
        private Xceed.Grid.DataCell celldataRowTemplate1column14;
        private Xceed.Grid.Column colSize;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
        private Xceed.Grid.DataCell celldataRowTemplate1column15;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblFromTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblFrom;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblToTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblTo;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblCcTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblCc;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDateSentTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDateSent;
        /// <summary>
        /// Carries the fixed message header labels plus any attachment items, which are recognized
        /// by a Tag of type IMonitoringEmailBodyPart and removed again by ClearInformation.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolBarMessage;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblSubjectTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblSubject;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblAttachTitle;
        private System.Windows.Forms.Splitter splitter2;
        private SmartTreeView treeviewItems;
        private Xceed.Grid.Column colInformation;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
        private Xceed.Grid.DataCell celldataRowTemplate1column16;
        private SmartTabStrip tsDetails;
        private System.Windows.Forms.Panel panelMessageDetails;
        private System.Windows.Forms.Panel panelDetailsLeft;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDetails;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolPrint;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDesc;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private Xceed.Grid.Viewers.DateViewer dateViewer1;
        private Xceed.Grid.Editors.DateEditor dateEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private Xceed.Grid.Viewers.NumericViewer numericViewer3;
        private Xceed.Grid.Editors.NumericEditor numericEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor5;
        private Xceed.Editors.WinPanel winPanel2;
        private System.Windows.Forms.ImageList imageListToolbar;
        private System.Windows.Forms.ImageList imagelistTreeview;
        private System.Windows.Forms.ImageList imageListTabs;
        private Xceed.SmartUI.Controls.ToolBar.ComboBoxTool comboPageLength;
        private Xceed.Editors.WinButton btnFirstPage;
        private Xceed.Editors.WinButton btnPrevPage;
        private Xceed.Editors.WinButton btnNextPage;
        private Xceed.Editors.WinButton btnLastPage;
        /// <summary>
        /// Shown only when the display setting turns paging on; UpdateSecurity sets its visibility.
        /// </summary>
        private Xceed.Editors.WinPanel panelPagingButtons;
        private Xceed.Editors.WinPanel panelPagingPageNo;
        private System.Windows.Forms.TextBox textBox1;
        private Xceed.Editors.WinPanel winPanel3;
        private Xceed.Grid.Viewers.NumericViewer numericViewer4;
        private Xceed.Grid.Editors.NumericEditor numericEditor4;
        private Xceed.Grid.Viewers.DateViewer dateViewer2;
        private Xceed.Grid.Editors.DateEditor dateEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor6;
        private Xceed.Grid.Editors.TextEditor textEditor7;
        private Xceed.Grid.Editors.TextEditor textEditor8;
        private Xceed.Grid.Viewers.NumericViewer numericViewer5;
        private Xceed.Grid.Editors.NumericEditor numericEditor5;
        private Xceed.Grid.Editors.TextEditor textEditor9;
        private System.Windows.Forms.Splitter splitter1;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnDelete;
        private System.Windows.Forms.Panel panel3;
        private Xceed.Editors.WinButton btnMove;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnDeliver;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Xceed.Grid.Column colFolderID;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column17;
        private Xceed.Grid.DataCell celldataRowTemplate1column17;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemExport;
        private LinkLabel linkSearch;
        private PictureBox picSearch;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDeliverNew;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDeleterNew;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDeliverToOtherNew;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemMoveNew;
        private SeparatorMenuItem separatorMenuItem3;
        private SeparatorMenuItem contextMenuItemNewSep1;
        private SeparatorMenuItem contextMenuItemNewSep2;
        private SeparatorMenuItem contextMenuItemNewSep3;
        private SeparatorMenuItem contextMenuItemNewSep4;
        private System.Windows.Forms.Label lblPage;
        private Xceed.Editors.WinPanel panelPageSelectParentEx;
        private SeparatorMenuItem contextMenuItemNewSep5;
        private PopupMenuItem contextMenuItemBayesianParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBayesianLegitimate;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBayesianSpam;
        private Tab LastSelectedTab;
        private bool WarningDisplayed;
        private IMonitoringFolderItems mfis;
        /// <summary>
        /// One XSL transform per MonitoringXsltTypeEnum value, because the dictionary key allows at
        /// most one entry per type.
        /// </summary>
        private IDictionary<MonitoringXsltTypeEnum, System.Xml.Xsl.XslTransform> _xslList;
        /// <summary>
        /// Starts as View for opening attachments.
        /// </summary>
        private OpenAttachmentTypeEnum _defOpenAction = OpenAttachmentTypeEnum.View;

        /// <summary>
        /// The status bar handler passed in is stored in StatusBarEvent; the base constructor runs
        /// first with no arguments.
        /// </summary>
        public ucDefTasklist(StatusBarUpdateEventHandler StatusbarEventHandler) : base()
        {
            try
            {
                //Required for Windows.Forms Class Composition Designer support
                this.InitializeComponent();
                // Runs after InitializeComponent because the fonts can only be updated on controls
                // that already exist.
                FontUtils.UpdateFont(this);

                //Inits the loading guard and than inits the control size.
                this.Loading = true;
                // Loading stays true only while the saved size is applied, so code that checks
                // Loading can tell this resize apart from a user resize.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                this.Loading = false;

                // Save the event handler
                this.StatusBarEvent = StatusbarEventHandler;

                lblCaption.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLCAPTION");
                // Grid cells in the image column are drawn from imagelistItems, not shown as raw
                // values.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                colDateSent.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLDATESENT");
                colSender.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLSENDER");
                colRecipients.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLRECIPIENT");
                colSubject.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLSUBJECT");
                colSize.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLSIZE");
                colInformation.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLADDITIONALINFO");

                lblFromTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLFROM");
                lblDateSentTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLDATESENT");
                lblToTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLTO");
                lblCcTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLCC");
                lblSubjectTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLSUBJECT");
                lblAttachTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LBLATTACHMENTS");

                contextMenuNewItem.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
                contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
                contextMenuDeleteFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETEFOLDER");

                contextMenuItemDeliverNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_DELIVER");
                contextMenuItemDeliverToOtherNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_DELIVERCOPYTOOTHER");
                contextMenuItemDeleterNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_DELETE");
                contextMenuItemMoveNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_MOVE");
                contextMenuItemDetails.Text = ResourceUtils.GetString("ALLFORMS_MENU_DETAILS");
                contextMenuItemExport.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_EXPORT_SELECTED");
                contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

                btnDeliver.Text = ResourceUtils.GetString("BTN_DELIVER");
                btnDelete.Text = ResourceUtils.GetString("BTN_DELETE");
                btnMove.Text = ResourceUtils.GetString("BTN_MOVE");
                linkSearch.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_LINKSEARCH");
                // Left empty here; there is no page to name until paging information is known.
                lblPage.Text = "";

                this.toolNewItem.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
                this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
                this.toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
                this.toolPrint.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_PRINT");

                contextMenuItemBayesianParent.Text = ResourceUtils.GetString("PP4_FOLDERS_BTN_BAYESIAN_FILTERING");
                contextMenuItemBayesianLegitimate.Text = ResourceUtils.GetString("PP4_FOLDERS_BTN_BAYESIAN_FILTERING_ADD_HAM");
                contextMenuItemBayesianSpam.Text = ResourceUtils.GetString("PP4_FOLDERS_BTN_BAYESIAN_FILTERING_ADD_SPAM");
                // The Bayesian filtering submenu is made visible unconditionally here, unlike the
                // folder entries, which depend on ownership.
                contextMenuItemBayesianParent.Visible = true;
            }
            catch (Exception ex)
            {
                // If any step above fails, the dialog is shown and the constructor still returns;
                // controls after the failing step keep their designer text.
                new frmException(ex).ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The size is saved and the components are disposed only on an explicit Dispose,
                // while managed objects are still usable. base.Dispose runs in both cases.
                if (disposing)
                {
                    // Saving happens before the components are disposed, while the control still
                    // has its current size.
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
                new frmException(ex).ShowDialog();
            }
        }

        public override void ClearInformation()
        {
            try
            {
                // Remove all the attachment nodes
                for (int i = 0; i < toolBarMessage.Items.Count; i++)
                {
                    // Only attachment items are removed. The title and value labels have other
                    // tags or none, so they stay on the toolbar.
                    if (toolBarMessage.Items[ i ].Tag is IMonitoringEmailBodyPart)
                    {
                        // After RemoveAt, the following item moves into index i, so i is stepped
                        // back to check that index again. With items [part A, part B, label C]:
                        // i=0 removes A, i goes back to 0, B is removed the same way, then C at 0
                        // is kept and the loop ends.
                        toolBarMessage.Items.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }

        public override void UpdateSecurity()
        {
            try
            {
                // Set the loading guard
                this.Loading = true;
                ISetting mSetting;

                // Enable the buttons by selection and permissions
                btnDeliver.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Create;
                btnDelete.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
                btnMove.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;

                // Creating folders and opening folder properties are offered only to owners;
                // PoppingContextMenu applies the same rule to the matching menu entries.
                this.toolNewItem.Visible = Permissions.Owner;
                this.toolFolderProperties.Visible = Permissions.Owner;

                // Build the sorting information
                using (TableSettings settings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // The display settings are read from the configuration table on every call, so
                    // a changed setting takes effect the next time security is updated.
                    mSetting = settings.GetSettingByName("PPE_MONITORING_FOLDER_DISPLAY");
                    if (mSetting == null)
                    {
                        // A missing setting stops the update here. The exception is caught below
                        // and shown, and the paging and sort state is left as it was.
                        throw new Exception("Monitoring display settings not found");
                    }
                    // The setting's Data is cast directly; any other payload type throws an
                    // InvalidCastException, which the catch below reports.
                    IMonitoringFolderDisplaySettings ds = (IMonitoringFolderDisplaySettings)mSetting.Data;
                    base.EnablePaging = ds.Paging == MonitoringFolderPagingEnum.UsePaging;
                    // A new PagingInformation is built from ItemsPerPage on each call, replacing
                    // any paging state that was held before.
                    base.PagingInformation = new PagingInformation(ds.ItemsPerPage);
                    panelPagingButtons.Visible = base.EnablePaging;
                    // Cleared first so that repeated calls don't pile up sort keys from earlier
                    // runs.
                    gridItems.SortedColumns.Clear();
                    foreach (Column col in gridItems.Columns)
                    {
                        // Paging and column sorting exclude each other here: with paging on, no
                        // column can be sorted by the user, and with paging off, every column can.
                        col.CanBeSorted = !base.EnablePaging;
                    }
                    if (!base.EnablePaging)
                    {
                        // Without paging the grid starts sorted on the date-sent column alone,
                        // with false as the second argument.
                        gridItems.SortedColumns.Add(colDateSent, false);
                    }
                }

                // Clear the loading guard
                this.Loading = false;
            }
            catch (System.Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }

        public override void Leaving()
        {
            try
            {
                // Saves the size as the user leaves, the same way Dispose does. This keeps the
                // stored layout current even when the control stays alive.
                LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                // Marks in the base class that this view has been left.
                base.LeftControl = true;
            }
            catch (System.Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }

        public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
        {
            try
            {
                // The host toolbar is not cleared first, so each call adds this control's tools
                // after whatever the toolbar already holds.
                for (int t = 0; t < this.smartToolBar1.Items.Count; t++)
                    toolbar.Items.Add(this.smartToolBar1.Items[t]);
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }

        public override void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            try
            {
                // Cleared first, unlike the toolbar in UpdateToolbar, so the host menu ends up
                // with exactly this control's entries and repeated calls don't duplicate them.
                contextMenu.Items.Clear();
                for (int t = 0; t < this.contextMenuParent.Items.Count; t++)
                    contextMenu.Items.Add(this.contextMenuParent.Items[t]);
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }

        public override void PoppingContextMenu()
        {
            try
            {
                try
                {
                    bool SetVisible;
                    // Read once so that all three folder entries share the same visibility. New
                    // folder, folder properties and delete folder appear only for owners.
                    SetVisible = Permissions.Owner;
                    contextMenuNewItem.Visible = SetVisible;
                    contextMenuFolderProperties.Visible = SetVisible;
                    contextMenuDeleteFolder.Visible = SetVisible;
                }
                catch (Exception ex)
                {
                    // An error in the visibility update is reported by the inner handler, so the
                    // outer handler catches only what is left over.
                    new frmException(ex).ShowDialog();
                }
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
        }
    }
}
