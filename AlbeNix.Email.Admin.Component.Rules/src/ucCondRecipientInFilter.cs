/*
 * Edits a rule condition that names a set of message-header filters plus two recipient header
 * options, and stores it as a "|"-separated string of flags and filter ids. The host calls SetData
 * with the stored string, which loads the chosen filters into gridSelected, builds the folder tree
 * and selects its root. Every later tree selection refills gridAvailable through FillItemList with
 * the folder's Filter_MsgHeaders filters that are not already chosen. The add and remove buttons
 * move rows between the two grids, copying the cells and the IFilter kept in each row's Tag, and
 * GetData turns gridSelected back into the string. A context menu, whose source grid is kept in
 * contextMenuBarItems.Tag, also edits, renames, duplicates, moves and deletes filters directly in
 * the database, while TranslateData remaps stored filter ids through a lookup table without
 * touching the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Both grids use the same field names NAME, DESC, IMAGE and THRESHOLD, and each data row's Tag
    /// holds the IFilter it shows. GetData, the move buttons and every context menu action read the
    /// filter from that Tag rather than from the cells.
    /// </summary>
    public class ucCondRecipientInFilter : ucBaseRuleDialog
	{
		/// <summary>
		/// Container for the designer-created parts that take one, such as the tree view, menu bar,
		/// image lists and tool tip. Dispose disposes it after the layout size is saved.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
    #region Custom Code

        private System.Windows.Forms.Panel panelAvail;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.Column colAvailName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.Column column2;
        private Xceed.Grid.Column colAvailDesc;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.GridControl gridAvailable;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.Column colSelName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
        private Xceed.Grid.DataCell celldataRowTemplate2column1;
        private Xceed.Grid.Column colSelDesc;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column11;
        private Xceed.Grid.DataCell celldataRowTemplate2column11;
        private System.Windows.Forms.Panel panelSel;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelButtonsTop;
        private System.Windows.Forms.Panel panelButtonsLeft;
        private System.Windows.Forms.Panel panelButtonsRight;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Grid.GridControl gridSelected;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column colSelImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column12;
        private Xceed.Grid.DataCell celldataRowTemplate2column12;
        private Xceed.Grid.Column colAvailImage;
        private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ImageList imagelistTree;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.Column colAvailThreshold;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column13;
        private Xceed.Grid.DataCell celldataRowTemplate2column13;
        private Xceed.Grid.Column colSelThreshold;
        private System.Windows.Forms.Splitter splitter1;
        private WinPanel winPanel1;
        private WinPanel winPanel2;
        private System.Windows.Forms.Label lblAvail;
        private WinButton btnNew;
        private WinPanel winPanel3;
        private System.Windows.Forms.Label lblSel;
        private WinButton btnAddOne;
        private WinButton btnDelOne;
        private System.Windows.Forms.Label lblFolders;
        private WinButton btnNewFolder;
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemMove;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        private WinPanel winPanel4;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private WinPanel winPanel5;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private Xceed.Grid.Viewers.NumericViewer numericViewer3;
        private Xceed.Grid.Editors.NumericEditor numericEditor3;
        private Xceed.Grid.Viewers.NumericViewer numericViewer4;
        private Xceed.Grid.Editors.NumericEditor numericEditor4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Tree node currently drawn with the selected-folder image 1. It stays null until a real
        /// folder is picked, because the root (image 2) is never stored here.
        /// </summary>
        private Xceed.SmartUI.SmartItem _lastSelectedItem;
        private ICondition _condition;
        /// <summary>
        /// Null until SetData runs. FillFolderList, both GetSelectedFilters overloads and every
        /// database action build their table access from its Installation, so SetData has to come
        /// before the first tree selection or button use.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Created on the first key press in gridAvailable and then reused, so the typed search
        /// text can build up across presses.
        /// </summary>
        private XceedGridSearch _gridAvailableSearch;
        /// <summary>
        /// Images for the IMAGE column of both grids. Every row sets that cell to 0, so each filter
        /// row shows the first image.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        /// <summary>
        /// Hidden picture box that only carries the image returned by CategoryImage. picCaption
        /// does the same for CaptionImage.
        /// </summary>
        private PictureBox picCategory;
        private PictureBox picCaption;
        private WinPanel panelOptions2Left;
        /// <summary>
        /// Its state is stored as the "RFC" flag in Data.
        /// </summary>
        private WinCheckBox chkRfc822;
        /// <summary>
        /// Stored inverted: the "NOXREC" flag is written only while this box is unchecked.
        /// </summary>
        private WinCheckBox chkXReceiver;
        /// <summary>
        /// Lazily created search helper for gridSelected, built the same way as
        /// _gridAvailableSearch.
        /// </summary>
        private XceedGridSearch _gridSelectedSearch;

        /// <summary>
        /// Builds the controls and sets the localized texts only. No filters or folders are loaded
        /// until the host calls SetData.
        /// </summary>
        public ucCondRecipientInFilter(ICondition condition)
			: base()
        {
		    // Any failure during setup is shown in the exception dialog instead of being thrown,
		    // so the control can still be created partly set up.
		    try
            {
			    //
			    // Required for Windows Form Designer support
			    //
                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Restores a size stored under this assembly. Dispose writes it back with the
                // matching SaveControlSize call.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                _condition = condition;
                
                lblFolders.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_LBLFOLDERS");
                lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_LBLAVAILABLE");

                // The IMAGE column holds an int, which this viewer draws as the matching picture
                // from imagelistItems.
                colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
                colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_COLNAME");
                colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_COLDESC");

                lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_LBLSELECTED");
                colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
                colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_COLNAME");
                colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_COLDESC");

                chkXReceiver.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_CHKCHECKXRECEIVER");
                chkRfc822.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_CHKCHECKRFC822HEADERS");

                // These texts label the single context menu that ShowItemContextMenu opens for
                // both grids.
                contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
                contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                
                btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                // Both buttons get the same caption. Only the tool tips set below tell the
                // new-filter and new-folder buttons apart.
                btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");

                toolTip.SetToolTip(btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_TOOLTIP_NEWITEM"));
                toolTip.SetToolTip(btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));
		    }
		    catch (Exception expException)
            {
                // The exception dialog is modal, so the constructor returns only after the user
                // closes it.
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // The try covers both the layout save and base.Dispose, so a failure in either is
            // shown in the exception dialog instead of leaving Dispose.
            try
            {
                // Only an explicit Dispose (disposing true) saves the size and releases
                // components. A finalizer call goes straight to base.Dispose.
                if (disposing)
                {
                    // The layout size is saved before the child components are disposed, while the
                    // controls still hold their sizes.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
		}
        /// <summary>
        /// The host reads this page's images from hidden picture boxes, so the images come from
        /// this control's resources rather than from code.
        /// </summary>
        public override Image CaptionImage
        {
            get
            {
                return this.picCaption.Image;
            }
        }

        /// <summary>
        /// Same pattern as CaptionImage, using picCategory.
        /// </summary>
        public override Image CategoryImage
        {
            get
            {
                return this.picCategory.Image;
            }
        }

        /// <summary>
        /// The host dialog should not shrink this page below 700 x 400.
        /// </summary>
        public override Size MinimumSize
        {
            get
            {
                return new Size(700, 400);
            }
        }

        /// <summary>
        /// Resolves the filter component and keeps it as _component instead of the component passed
        /// in, so every later table access and folder lookup goes through the filter component.
        /// Throws if that component is not installed.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            // The filter component is found by its assembly file name within the installation of
            // the component passed in.
            IAlbeNixEmailComponent filterComponent = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
            if (filterComponent == null)
                throw new Exception("Filter component not found");

            _component = filterComponent;
            // Flags are found by substring search, not by token. "RFC" anywhere in Data checks the
            // RFC 822 box, and the X-Receiver box stays checked unless "NOXREC" appears.
            chkRfc822.Checked = Data.IndexOf("RFC") != -1;
            chkXReceiver.Checked = Data.IndexOf("NOXREC") == -1;
            // The selected list is filled before the tree, because selecting the first tree node
            // runs FillItemList, which leaves out whatever is already in gridSelected.
            FillSelectedItemList(GetSelectedFilters(Data));
            // The tree is built from the filter component's ParentFolder, not from the component
            // passed in.
            FillFolderList(_component.ParentFolder);

            // FillFolderList always adds the root node, so this selects the root. Its selection
            // event runs FillItemList, which empties and disables gridAvailable until the user
            // picks a real folder.
            if (treeviewItems.Items.Count > 0)
                treeviewItems.SelectedItem = treeviewItems.Items[0];			
        }

        /// <summary>
        /// Builds the stored condition string: an optional "RFC" flag, an optional "NOXREC" flag,
        /// then one filter id per selected row, all joined with "|". Description is the row names
        /// joined with ",". Example: RFC checked, X-Receiver unchecked, filters 12 and 7 selected
        /// gives Data "RFC|NOXREC|12|7".
        /// </summary>
        public override void GetData(out string Data, out string Description)
        {
            // With RFC unchecked, X-Receiver checked and no rows, both outputs stay empty strings,
            // and ValidateSelection rejects that state.
            Data = "";
            Description = "";

            // The flags always come first and in this order, but SetData finds them by substring,
            // so their order does not matter when the string is read back.
            if (chkRfc822.Checked == true)
                Data = "RFC";

            if (chkXReceiver.Checked == false)
            {
                // A "|" goes in front of every part except the first, so Data never starts or ends
                // with a separator.
                if (Data.Length > 0)
                    Data += "|";
                Data += "NOXREC";
            }
            
            // Rows keep the order of gridSelected, so ids and names stay in the same order in Data
            // and Description.
            foreach (DataRow row in gridSelected.DataRows)
            {
                if (Data.Length > 0)
                    Data += "|";
                // The Tag holds the IFilter. Its Id is what TranslateData later remaps and
                // GetSelectedFilters looks up again.
                Data += (row.Tag as IFilter).Id.ToString();
                if (Description.Length > 0)
                    Description += ",";
                // The name comes from the NAME cell, so a rename done in the grid shows up here.
                Description += row.Cells["NAME"].Value.ToString();
            }
        }

        /// <summary>
        /// A selection is valid only with at least one selected filter and at least one of the two
        /// recipient header checks. ShowMessage only controls whether the reason is shown.
        /// </summary>
        public override bool ValidateSelection(bool ShowMessage)
        {
            // The empty-selection check runs first, so when both problems exist only its message
            // is shown.
            if (gridSelected.DataRows.Count == 0)
            {
                if (ShowMessage == true)
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Both failures return false whether or not a message is shown, so a caller can
                // check silently by passing ShowMessage false.
                return false;
            }
            // Either box on its own is enough. Only both unchecked fails.
            if (chkRfc822.Checked == false && chkXReceiver.Checked == false)
            {
                if (ShowMessage == true)
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_VALIDATION_NORECIPIENTSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;    
        }

        /// <summary>
        /// Rewrites filter ids through the "PP4_FILTERS" map and copies every other token
        /// unchanged. Example: "RFC|12|7" with the map {12 -&gt; 40} becomes "RFC|40|7". Empty
        /// tokens are dropped. If the map has no "PP4_FILTERS" entry, OldData is kept as it is. The
        /// method always returns true.
        /// </summary>
        public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
        {
            NewData = "";

            // Only this map entry is used, and any other keys in TranslateIDs are ignored.
            string KeyName = "PP4_FILTERS";
            if (TranslateIDs.ContainsKey(KeyName) == true)
            {
                // Splitting "RFC||12" gives an empty middle token, which the length check below
                // skips. An empty OldData with the map present gives an empty NewData.
                foreach (string id in OldData.Split("|".ToCharArray()))
                {
                    if (id.Length > 0)
                    {
                        int testID = 0;
                        // int.TryParse accepts a leading sign, so "-3" parses and takes the
                        // non-positive path below.
                        if (int.TryParse(id, out testID) == true)
                        {
                            // Only positive ids are looked up. Zero, negative and non-numeric
                            // tokens such as the flags pass through as they are.
                            if (testID > 0)
                            {
                                // An id missing from the map is copied unchanged, so for example 7
                                // stays 7.
                                if (TranslateIDs[KeyName].ContainsKey(testID) == true)
                                {
                                    if (NewData.Length > 0)
                                        NewData += "|";
                                    NewData += TranslateIDs[KeyName][testID].ToString();
                                }
                                else
                                {
                                    if (NewData.Length > 0)
                                        NewData += "|";
                                    NewData += id;
                                }
                            }
                            else
                            {
                                if (NewData.Length > 0)
                                    NewData += "|";
                                NewData += id;
                            }
                        }
                        else
                        {
                            if (NewData.Length > 0)
                                NewData += "|";
                            NewData += id;
                        }
                    }
                }
            }
            else
                NewData = OldData;

            return true;
        }

        /// <summary>
        /// Rebuilds the whole folder tree. The root node carries ImageIndex 2, which FillItemList
        /// and the selection handler use to tell it apart from real folders (0 unselected, 1
        /// selected).
        /// </summary>
        private void FillFolderList(IAlbeNixEmailFolder parentFolder)
        {
            // SuspendUpdate holds off redrawing until ResumeUpdate at the end, so the tree is not
            // repainted for every added node.
            treeviewItems.SuspendUpdate();
            // Every node, including the selected one, is removed before the tree is built again.
            treeviewItems.Items.Clear();

            Node currentNode = new Node();
            currentNode.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_PREDEFINED_FILTERCAPTION");
            // The root's Tag is the parent folder itself, so selecting the root still hands
            // FillItemList a valid folder.
            currentNode.Tag = parentFolder;
            currentNode.ImageIndex = 2;
            // The root is the only top-level node. The black/white list folder and the copied
            // folders all go under it.
            treeviewItems.Items.Add(currentNode);

            // The extra folder from the black/white list component is added only for these license
            // types, and only when that component is installed.
            if ((parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.PPWSWIN
                 || (parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.PPWSPRO
                 || (parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.PPWSENT
                 || (parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.PPWC)
            {
                IAlbeNixEmailComponent blackWhiteListComponent = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll");
                if (blackWhiteListComponent != null)
                {
                    Node predefinedFolder = new Node();
                    predefinedFolder.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMRECIPIENTINFILTER_PREDEFINED_FOLDERNAME");
                    // The node's Tag is that component's own folder, so selecting it lists the
                    // filters stored under it.
                    predefinedFolder.Tag = blackWhiteListComponent.ParentFolder;
                    // Image 0 marks it as an ordinary folder, so it can be highlighted and its
                    // filters listed.
                    predefinedFolder.ImageIndex = 0;
                    currentNode.Items.Add(predefinedFolder);
                }    
            }

            // Mirrors the existing admin tree nodes under the root instead of reading folders
            // again. Each copy keeps the source node's Tag, which is the folder object.
            foreach (Node subNode in parentFolder.ParentNode.Items)
                FillSubFolderList(subNode, currentNode);
            
            treeviewItems.ResumeUpdate();
        }

        /// <summary>
        /// Recursively copies parentNode and its children. A null createUnderNode adds the copy at
        /// the top level of the tree.
        /// </summary>
        private void FillSubFolderList(Node parentNode, Node createUnderNode)
        {
            // Each copy takes the source node's Text and Tag, but its ImageIndex is always 0,
            // whatever image the source uses.
            Node currentNode = new Node();
            currentNode.Text = parentNode.Text;
            currentNode.ImageIndex = 0;
            currentNode.Tag = parentNode.Tag;

            // FillFolderList always passes the root here, so in the shown calls the copies end up
            // under the root.
            if (createUnderNode == null)
                treeviewItems.Items.Add(currentNode);
            else
                createUnderNode.Items.Add(currentNode);

            // Recursion goes as deep as the source tree, one level per nested folder.
            foreach (Node subNode in parentNode.Items)
                FillSubFolderList(subNode, currentNode);
        }

        /// <summary>
        /// Lists the header filters in currentFolder that are not already selected, so the same
        /// filter never appears in both grids. It also sets the New and New Folder buttons from the
        /// folder's permissions.
        /// </summary>
        private void FillItemList(IAlbeNixEmailFolder currentFolder, List<IFilter> selectedFilters)
        {
            // Any error while reading permissions or filters is shown in the exception dialog, and
            // rows added before the error stay in the grid.
            try
            {

                // New stays disabled on a folder without a parent, as well as without view and
                // create rights.
                btnNew.Enabled = currentFolder.Permissions.View == true && currentFolder.Permissions.Create == true && currentFolder.Parent != null;
                // btnNewFolder needs owner rights and is kept off on the node whose text matches
                // the FRM_SELECTFILTER_PREDEFINED_FOLDERNAME resource string.
                btnNewFolder.Enabled = currentFolder.Permissions.Owner == true && treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME")) == false;

                // An ImageIndex above 1 means the root node, which has no filters of its own. The
                // grid is emptied and disabled in that case and when the folder cannot be viewed.
                // btnDelOne checks Enabled to decide where removed rows go.
                if (currentFolder.Permissions.View == false || treeviewItems.SelectedItem.ImageIndex > 1)
                {
                    gridAvailable.DataRows.Clear();
                    // The disabled grid is painted in the window colour.
                    gridAvailable.BackColor = Color.FromKnownColor(KnownColor.Window);
                    gridAvailable.Enabled = false;
                    // Returning here skips the database read entirely for the root and for folders
                    // without view rights.
                    return;
                }
                else
                {
                    gridAvailable.DataRows.Clear();
                    // ResetBackColor drops that colour again when a viewable folder is shown.
                    gridAvailable.ResetBackColor();
                    gridAvailable.Enabled = true;
                }

                // The table is opened on the selected folder's installation and disposed when the
                // loop ends.
                using (TableFilter tableFilter = new TableFilter(currentFolder.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // BeginInit stops the grid from updating for each added row. The matching
                    // EndInit runs after the using block.
                    gridAvailable.BeginInit();
                    // Whatever the table returns for this folder is narrowed by the type test
                    // below.
                    foreach (IFilter filterItem in tableFilter.GetFilterByAdminFolder(currentFolder))
                    {
                        
                        // A new FindFilter is built for each listed filter, and its predicate runs
                        // over every selected filter, so the work grows with both list sizes.
                        TableFilter.FindFilter findFilter = new TableFilter.FindFilter(filterItem);
                        // Only Filter_MsgHeaders filters are offered. The match against the
                        // selected list goes through TableFilter.FindFilter, not reference
                        // equality, because the selected filters are loaded separately.
                        if (filterItem.Type == FilterTypeEnum.Filter_MsgHeaders && selectedFilters.Find(new Predicate<IFilter>(findFilter.FindFilterPredicate)) == null)
                        {
                            DataRow itemRow = gridAvailable.DataRows.AddNew();
                            // IMAGE 0 selects the only picture in imagelistItems. THRESHOLD is not
                            // set here, so that column stays empty.
                            itemRow.Cells["IMAGE"].Value = 0;
                            itemRow.Cells["NAME"].Value = filterItem.Name;
                            itemRow.Cells["DESC"].Value = filterItem.Description;
                            itemRow.Tag = filterItem;
                            // EndEdit commits the new row after its cells and Tag are set.
                            itemRow.EndEdit();
                        }
                    }
                }
                gridAvailable.EndInit();
                gridAvailable.Width += 1;    
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
		    
        }

        /// <summary>
        /// Replaces the contents of gridSelected with filterList in the given order. Column and Tag
        /// layout must match FillItemList, because the add and remove buttons copy rows cell by
        /// cell between the grids.
        /// </summary>
        private void FillSelectedItemList(List<IFilter> filterList)
        {
            try
            {
                // Rows are cleared before BeginInit and then rebuilt in filterList order, which is
                // the id order found in Data.
                gridSelected.DataRows.Clear();
                gridSelected.BeginInit();
                foreach (IFilter filterItem in filterList)
                {
                    DataRow itemRow = gridSelected.DataRows.AddNew();
                    itemRow.Cells["IMAGE"].Value = 0;
                    itemRow.Cells["NAME"].Value = filterItem.Name;
                    itemRow.Cells["DESC"].Value = filterItem.Description;
                    // The Tag keeps the IFilter so GetData can write its Id back and btnDelOne can
                    // compare its folder.
                    itemRow.Tag = filterItem;
                    itemRow.EndEdit();
                }
                gridSelected.EndInit();
                gridSelected.Width += 1;
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
		    
        }

        /// <summary>
        /// Opens the item menu at the click point. The source grid is stored in
        /// contextMenuBarItems.Tag, and every menu handler reads the grid from there.
        /// </summary>
        private void ShowItemContextMenu(object sender, Point pt)
        {
            try
            {
                // The source grid is stored even when the menu ends up showing only Refresh, so
                // every handler works on the grid that was clicked.
                GridControl sourceGrid = this.GetActiveGrid(sender);
                contextMenuBarItems.Tag = sourceGrid;

                if (sender is DataCell)
                {
                    DataCell cells = (DataCell)sender;
                    // A right-click on a cell makes its row the only selected and current row,
                    // because the menu actions act on SelectedRows[0].
                    sourceGrid.SelectedRows.Clear();
                    sourceGrid.SelectedRows.Add(cells.ParentRow);
                    sourceGrid.CurrentRow = cells.ParentRow;

                    // Cell coordinates are relative to the cell, so they are converted to screen
                    // and then to this control's coordinates, because the menu bar is placed
                    // inside this control.
                    pt = cells.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // A click on the grid outside any cell keeps the current selection, so the
                    // menu may act on rows chosen earlier or offer only Refresh.
                    pt = sourceGrid.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }

                // Refresh has no visibility rule and is always offered, even with no row selected.
                contextMenuItemProperties.Visible = sourceGrid.SelectedRows.Count > 0;
                contextMenuItemSep1.Visible = sourceGrid.SelectedRows.Count > 0;
                // Rename, delete, duplicate and move change the stored filter itself, so they are
                // offered only from the available grid. The selected grid only gets Properties and
                // Refresh.
                contextMenuItemRename.Visible = sourceGrid.SelectedRows.Count > 0 && sourceGrid != gridSelected;
                contextMenuItemDelete.Visible = sourceGrid.SelectedRows.Count > 0 && sourceGrid != gridSelected;
                contextMenuItemDuplicate.Visible = sourceGrid.SelectedRows.Count > 0 && sourceGrid != gridSelected;
                contextMenuItemMove.Visible = sourceGrid.SelectedRows.Count > 0 && sourceGrid != gridSelected;
                contextMenuItemSep2.Visible = sourceGrid.SelectedRows.Count > 0 && sourceGrid != gridSelected;

                // The predefined folder is read-only here: every item action except Properties and
                // Refresh is hidden.
                if (treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME")) == true)
                {
                    contextMenuItemRename.Visible = false;
                    contextMenuItemDelete.Visible = false;
                    contextMenuItemDuplicate.Visible = false;
                    contextMenuItemMove.Visible = false;
                    contextMenuItemSep2.Visible = false;
                }

                // The hidden menu bar is shrunk to zero size at the click point and only its popup
                // is opened, so the user sees a floating context menu instead of a bar.
                contextMenuBarItems.Parent = this;
                contextMenuBarItems.Dock = DockStyle.None;
                contextMenuBarItems.Left = 0;
                contextMenuBarItems.Top = 0;
                contextMenuBarItems.Width = 0;
                contextMenuBarItems.Height = 0;

                contextMenuItemParent.FitHeightToLayout = false;
                contextMenuItemParent.FitWidthToLayout = false;
                // Hiding the top-level item leaves nothing of the bar on screen, while
                // OpenDropDown still opens its list.
                contextMenuItemParent.Visible = false;

                contextMenuBarItems.Left = pt.X;
                contextMenuBarItems.Top = pt.Y;

                // Opening the drop-down of the hidden item shows the menu at the bar's new
                // position, which is the click point.
                contextMenuItemParent.OpenDropDown();
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Returns null for any other sender type. Callers then fail with an exception, which their
        /// handlers catch and show.
        /// </summary>
        private GridControl GetActiveGrid(object sender)
        {
            if (sender is GridControl)
                return (GridControl)sender;
            else if (sender is DataRow)
                return (sender as DataRow).GridControl;
            else if (sender is DataCell)
                return (sender as DataCell).GridControl;
            return null;
        }

        /// <summary>
        /// Takes the current selection from gridSelected by going through GetData, so the grid is
        /// the only source of truth for what is selected.
        /// </summary>
        private List<IFilter> GetSelectedFilters()
        {
            // The grid is read through GetData and the ids are looked up again, so each call costs
            // one database read per selected row.
            string Data;
            string Description;
            GetData(out Data, out Description);
            return GetSelectedFilters(Data);
        }

        /// <summary>
        /// Non-numeric tokens such as "RFC" and "NOXREC" fail TryParse and are skipped. Ids whose
        /// filter no longer exists are dropped without notice, so deleted filters disappear from
        /// the selection the next time it is loaded.
        /// </summary>
        private List<IFilter> GetSelectedFilters(string Data)
        {
            List<IFilter> retFilters = new List<IFilter>();
            // Reads through _component.Installation, so it throws if SetData has not yet set
            // _component.
            using (TableFilter tableFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
            {
                // Example: "RFC|NOXREC|12|7" tries only 12 and 7. An empty Data gives one empty
                // token and an empty list. A "0" token parses and is looked up like any other id.
                foreach (string id in Data.Split("|".ToCharArray()))
                {
                    int newID;
                    if (int.TryParse(id, out newID) == true)
                    {
                        IFilter aFilter = tableFilter.GetFilterByID(newID);
                        if (aFilter != null)
                            retFilters.Add(aFilter);
                    }
                }
            }
            return retFilters;
        }
        #region CUSTOM EVENTS

        /// <summary>
        /// adjust top button height when button panel is resized
        /// </summary>
        private void panelButtons_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the add/remove buttons near the vertical middle. Example: a panel height of
            // 269 gives a top spacer of 269 / 2 - 30 = 104.
            panelButtonsTop.Height = panelButtons.Height / 2 - 30;
        }

        /// <summary>
        /// Wired to this control's own Resize event, not to one of its panels.
        /// </summary>
        private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e)
        {
            // Gives the available list half of the width shared by both lists and the button
            // panel, minus half the buttons. The selected list fills the rest. Example: 264 + 68 +
            // 302 = 634, and 634 / 2 - 68 / 2 = 283.
            panelAvail.Width = (panelAvail.Width + panelButtons.Width + panelSel.Width) / 2 - panelButtons.Width / 2;
        }

        private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
        {
            using (SleepCursor sleepCursor = new SleepCursor(base.FindForm()))
            {
                if (treeviewItems.SelectedItem != null)
                {
                    // The previously highlighted folder goes back to image 0. The root (image 2)
                    // is never recorded, so its image is never overwritten.
                    if (_lastSelectedItem != null)
                        _lastSelectedItem.ImageIndex = 0;
                    if (treeviewItems.SelectedItem.ImageIndex < 2)
                    {
                        treeviewItems.SelectedItem.ImageIndex = 1;
                        _lastSelectedItem = treeviewItems.SelectedItem;
                    }

                    // The grid is refilled for every node, the root included. FillItemList
                    // disables it there.
                    FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
                }
                else
                    gridAvailable.DataRows.Clear();
            }
        }

        private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // Add follows the available grid's selection, so it is off whenever no row is selected
            // there.
            btnAddOne.Enabled = gridAvailable.SelectedRows.Count != 0;
        }

        private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // Remove follows the selected grid's selection in the same way.
            btnDelOne.Enabled = gridSelected.SelectedRows.Count != 0;
        }

        /// <summary>
        /// Moves every selected available row to gridSelected by copying cells and Tag, then
        /// removes the source row. Also bound to double-click on the available grid's cells.
        /// </summary>
        private void btnAddOne_Click(object sender, System.EventArgs e)
        {
            // sender is the button or, for a double-click, a cell. It is not read, so a
            // double-click moves every selected row, not only the clicked one.
            try
            {
                DataRow sourceRow;
                DataRow targetRow;

                // Both grids hold off their updates while rows move, and resume together after the
                // loop.
                gridAvailable.BeginInit();
                gridSelected.BeginInit();
                // The loop always reads index 0, because removing a row also removes it from
                // SelectedRows.
                while (gridAvailable.SelectedRows.Count > 0)
                {
                    sourceRow = (DataRow)gridAvailable.SelectedRows[0];
                    targetRow = gridSelected.DataRows.AddNew();

                    // Cells are copied by the available grid's field names, which works because
                    // both grids define the same four fields.
                    foreach (Column colItem in gridAvailable.Columns)
                        targetRow.Cells[colItem.FieldName].Value = sourceRow.Cells[colItem.FieldName].Value;

                    targetRow.Tag = sourceRow.Tag;
                    targetRow.EndEdit();
                    // Removing the source row keeps each filter in one grid only, which
                    // FillItemList also relies on.
                    gridAvailable.DataRows.Remove(sourceRow);
                }
                gridAvailable.EndInit();
                gridSelected.EndInit();
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
            
        }
        
        /// <summary>
        /// Removes every selected row from gridSelected. Also bound to double-click on the selected
        /// grid's cells.
        /// </summary>
        private void btnDelOne_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataRow sourceRow;
                DataRow targetRow;

                // Both grids are suspended here too, because rows may be added back to
                // gridAvailable.
                gridAvailable.BeginInit();
                gridSelected.BeginInit();
                while (gridSelected.SelectedRows.Count > 0)
                {
                    sourceRow = (DataRow)gridSelected.SelectedRows[0];
                    // The Tag is read as IFilter, so every row in gridSelected has to carry one.
                    // FillSelectedItemList and btnAddOne both set it.
                    IFilter filter = (IFilter)sourceRow.Tag;
                    // A row goes back to the available grid only when its filter belongs to the
                    // folder shown there. Otherwise it is just dropped, and it reappears when its
                    // own folder is shown, because FillItemList only leaves out selected filters.
                    if (gridAvailable.Enabled == true && filter.Folder.Id == (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id)
                    {
                        targetRow = gridAvailable.DataRows.AddNew();
                        foreach (Column colItem in gridAvailable.Columns)
                            targetRow.Cells[colItem.FieldName].Value = sourceRow.Cells[colItem.FieldName].Value;
                        targetRow.Tag = sourceRow.Tag;
                        targetRow.EndEdit();
                    }
                    // The row is removed from gridSelected in either case, so GetData no longer
                    // writes its id.
                    gridSelected.DataRows.Remove(sourceRow);
                }
                gridAvailable.EndInit();
                gridSelected.EndInit();
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
            
        }

        /// <summary>
        /// The wizard is started on the selected tree node's folder with Filter_MsgHeaders passed
        /// as its type string, the only type FillItemList lists.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
                {
                    // The list is reloaded only when the wizard reports that a filter was created.
                    if ((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", FilterTypeEnum.Filter_MsgHeaders.ToString(), false))
                        FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }
        
        private void btnNewFolder_Click(object sender, System.EventArgs e)
        {
            
            // Only a node whose Tag is a folder can receive a new folder, and a null result from
            // the dialog is treated as nothing created.
            if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
            {
                // A new folder rebuilds the whole tree from _component.ParentFolder.
                IAlbeNixEmailFolder newFolder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(base.FindForm(), false);
                if (newFolder != null)
                    FillFolderList(_component.ParentFolder);
            }
        }

        /// <summary>
        /// search a key
        /// </summary>
        private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Any exception from the search is swallowed, so a key press never opens the exception
            // dialog.
            try
            {
                // The search helper is created on first use and then reused, so typing ahead can
                // continue across key presses.
                if (_gridAvailableSearch == null)
                    _gridAvailableSearch = new XceedGridSearch(gridAvailable, gridAvailable.Columns["NAME"].FieldName);
                // Only the typed character is passed, and the helper searches the NAME field.
                _gridAvailableSearch.DoSearch(e.KeyChar);
            }
            catch (Exception)
            {
            }
        }

        private void gridSelected_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Built on first use with the NAME field, as for gridAvailable.
                if (_gridSelectedSearch == null)
                    _gridSelectedSearch = new XceedGridSearch(gridSelected, gridSelected.Columns["NAME"].FieldName);
                _gridSelectedSearch.DoSearch(e.KeyChar);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Also wired to gridSelected and to the cells of both grids, so the Apps key works in
        /// either list.
        /// </summary>
        private void gridAvailable_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The Apps (menu) key opens the context menu at the grid's top-left corner instead
                // of at a mouse position.
                if (e.KeyCode == Keys.Apps)
                {
                    // For a cell sender this is the cell's own grid.
                    GridControl sourceGrid = this.GetActiveGrid(sender);
                    ShowItemContextMenu(sender, new Point(sourceGrid.Left, sourceGrid.Top));
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Wired to both grids and their cells. e.X and e.Y are relative to the sender, which
        /// ShowItemContextMenu converts.
        /// </summary>
        private void gridAvailable_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                    ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Commits an inline rename to the database. Setting e.Cancel keeps the old value for an
        /// unchanged name, a blank name, a name over 100 characters, a name already used in the
        /// current folder, or a failed update.
        /// </summary>
        private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            // If no context menu has been opened yet, Tag is not a grid and nothing is checked or
            // saved.
            try
            {
                if (contextMenuBarItems.Tag is GridControl == false)
                    return;

                GridControl currentGrid = (GridControl)contextMenuBarItems.Tag;
                DataCell currentCell = (DataCell)sender;
                // Cell navigation was turned on only for the rename. It is turned off first, so
                // every exit path leaves the grid in row-select mode.
                currentGrid.AllowCellNavigation = false;

                // Leaving without a change is cancelled, which keeps the cell value and skips the
                // database.
                if (e.NewValue == currentCell.Value)
                {
                    e.Cancel = true;
                    return;
                }

                // A name of only spaces is rejected, but an accepted name is saved untrimmed,
                // spaces included.
                if (e.NewValue.ToString().Trim().Length == 0)
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
                // The length is measured on the untrimmed text: 100 characters pass and 101 are
                // rejected.
                if (e.NewValue.ToString().Length > 100)
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
                using (TableFilter tableFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // The filter comes from the edited row's Tag, not from the menu's selected
                    // row.
                    IFilter currentFilter = (IFilter)currentCell.ParentRow.Tag;
                    // currentFilter is passed so that the filter being renamed is not counted as
                    // its own duplicate.
                    if (tableFilter.FilterExists((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id, e.NewValue.ToString(), currentFilter) == true)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    // The name is set on the filter object before the update. If the update fails,
                    // the object keeps the new name even though the cell is reverted.
                    currentFilter.Name = e.NewValue.ToString();
                    // The update runs as the installation's current user.
                    if (tableFilter.UpdateFilter(_component.Installation.User, currentFilter) == false)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", currentCell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // The updated filter object is put back on the row, so later GetData and
                        // menu actions see the new name.
                        currentCell.ParentRow.Tag = currentFilter;
                    }
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Ends the rename mode on the source grid after editing, including edits left without a
        /// change.
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e)
        {
            // Although named for one cell, it is wired as EditLeft for the NAME cells of both
            // grids.
            if (contextMenuBarItems.Tag is GridControl == false)
                return;
            GridControl currentGrid = (GridControl)contextMenuBarItems.Tag;
            currentGrid.AllowCellNavigation = false;
        }

        private void contextMenuItemProperties_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (contextMenuBarItems.Tag is GridControl == false)
                    return;
                GridControl sourceGrid = (GridControl)contextMenuBarItems.Tag;

                // Only the first selected row is opened, even when several are selected.
                if (sourceGrid.SelectedRows.Count > 0)
                {
                    DataRow currentRow = (DataRow)sourceGrid.SelectedRows[0];
                    // The dialog is opened through the tree node's folder, not through the
                    // filter's own Folder.
                    IAlbeNixEmailFolder folder = treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder;
                    // Opens the property pages for the filter's type and reloads the list only if
                    // the dialog reports a change.
                    if (folder.ItemProperties(this.FindForm(), _component.GetPropertyPages(((IFilter)currentRow.Tag).Type), currentRow.Tag,
                        ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", currentRow.Cells["NAME"].Value.ToString()),
                        ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
                    {
                        // After a change only the available list is rebuilt. gridSelected keeps
                        // its rows and the Tag objects they already had.
                        FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
                    }
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        private void contextMenuItemRename_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (contextMenuBarItems.Tag is GridControl == false)
                    return;
                GridControl sourceGrid = (GridControl)contextMenuBarItems.Tag;

                if (sourceGrid.SelectedRows.Count > 0)
                {
                    // Editing needs cell navigation and a writable NAME cell.
                    // DataCellName_LeavingEdit and the EditLeft handler switch navigation off
                    // again.
                    sourceGrid.AllowCellNavigation = true;
                    // Only the first selected row's NAME cell becomes editable, and the edit ends
                    // in DataCellName_LeavingEdit.
                    DataRow sourceRow = (DataRow)sourceGrid.SelectedRows[0];
                    sourceRow.Cells["NAME"].ReadOnly = false;
                    sourceRow.Cells["NAME"].EnterEdit();
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        private void contextMenuItemDuplicate_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (contextMenuBarItems.Tag is GridControl == false)
                    return;
                GridControl sourceGrid = (GridControl)contextMenuBarItems.Tag;

                if (sourceGrid.SelectedRows.Count > 0)
                {
                    // The progress form is disposed when the copy finishes, before the list is
                    // reloaded.
                    using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                    {
                        // Only the first selected row is duplicated.
                        DataRow currentRow = (DataRow)sourceGrid.SelectedRows[0];
                        IFilter filter = (IFilter)currentRow.Tag;
                        string newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", filter.Name);
                        // Tries the plain duplicate name first, then the alternate pattern with a
                        // counter from 0, up to 32767 attempts. Only names in this grid are
                        // checked, not the whole folder in the database.
                        for (int i = 0; i < 32767; i++)
                        {
                            // Example: if the grid already holds the plain name, i = 0 builds the
                            // alternate name with "0", which the next pass checks. If that is
                            // taken too, i = 1 builds the "1" version, and so on.
                            if (XceedUtils.GetAllRowsColumnString(sourceGrid.DataRows, "NAME", false).Contains(newName) == false)
                                break;
                            newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", filter.Name, i.ToString());
                        }
                        //create list item
                        using (TableFilter newTableFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            //create list item
                            IFilter newFilter = newTableFilter.AddFilter(_component.Installation.User, filter.Folder, filter.Type, filter.PredefinedType, newName, filter.Description, filter.UseScore, filter.UseWholeWord, filter.ScoreThreshold, Guid.NewGuid(), filter.GenericAction);
                            //copy list elements
                            using (TableFilterElem newTableFilterElem = new TableFilterElem(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                            {
                                // The elements are copied from the source filter onto the new one,
                                // each with a fresh Guid. The source filter itself is not changed.
                                foreach (IFilterElem filterElem in newTableFilterElem.FilterElems(filter, null))
                                    newTableFilterElem.AddFilterElem(_component.Installation.User, newFilter, filterElem.Scope, filterElem.Expression, filterElem.CountMultiple, filterElem.Score, filterElem.User, Guid.NewGuid());
                            }
                        }
                    }
                    
                    // The folder is read again, so the new filter appears as its own row.
                    FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());

                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        private void contextMenuItemMove_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (contextMenuBarItems.Tag is GridControl == false)
                    return;
                GridControl sourceGrid = (GridControl)contextMenuBarItems.Tag;

                if (sourceGrid.SelectedRows.Count > 0)
                {
                    // Only the first selected row is moved.
                    DataRow currentRow = (DataRow)sourceGrid.SelectedRows[0];
                    IFilter filter = (IFilter)currentRow.Tag;
                    // The move dialog starts from the folder selected in the tree.
                    frmMoveToFolder frmMoveToFolder = new frmMoveToFolder(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, true);
                    if (frmMoveToFolder.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        using (TableFilter tableFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // A name clash in the destination folder stops the move before
                            // anything is changed.
                            if (tableFilter.FilterExists(frmMoveToFolder.DestinationFolder.Id, filter.Name) == true)
                            {
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", filter.Name, frmMoveToFolder.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            filter.Folder = frmMoveToFolder.DestinationFolder;
                            if (tableFilter.UpdateFilter(_component.Installation.User, filter) == false)
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", filter.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The row is removed even when the update fails, so the grid can
                            // differ from the database until the next refresh.
                            currentRow.Remove();
                        }
                    }
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (contextMenuBarItems.Tag is GridControl == false)
                    return;
                GridControl sourceGrid = (GridControl)contextMenuBarItems.Tag;

                if (sourceGrid.SelectedRows.Count > 0)
                {
                    // Only the first selected row is deleted. Delete is offered only from
                    // gridAvailable, so no selected-grid row has to be removed.
                    DataRow currentRow = (DataRow)sourceGrid.SelectedRows[0];
                    IFilter filter = (IFilter)currentRow.Tag;

                    // Nothing is changed unless the user answers Yes.
                    if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", filter.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The filter's elements are deleted before the filter itself.
                        using (TableFilterElem tableFilterElem = new TableFilterElem(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                            tableFilterElem.DeleteAllFilterElem(filter);

                        using (TableFilter tableFilter = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                            tableFilter.DeleteFilter(filter);

                        // The row is removed only after both deletes have run without throwing.
                        currentRow.Remove();
                    }
                }
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Refresh reloads gridAvailable for the selected folder, whichever grid opened the menu.
        /// </summary>
        private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // Throws if no tree node is selected. The exception is caught and shown below.
                if (treeviewItems.SelectedItem.Tag != null)
                    FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
            }
            catch (Exception expException)
            {
                frmException frmException = new frmException(expException);
                frmException.ShowDialog();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondRecipientInFilter));
            this.panelAvail = new System.Windows.Forms.Panel();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.gridAvailable = new Xceed.Grid.GridControl();
            this.colAvailName = new Xceed.Grid.Column();
            this.colAvailDesc = new Xceed.Grid.Column();
            this.colAvailImage = new Xceed.Grid.Column();
            this.colAvailThreshold = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblAvail = new System.Windows.Forms.Label();
            this.btnNew = new Xceed.Editors.WinButton();
            this.column2 = new Xceed.Grid.Column();
            this.gridSelected = new Xceed.Grid.GridControl();
            this.colSelName = new Xceed.Grid.Column();
            this.colSelDesc = new Xceed.Grid.Column();
            this.colSelImage = new Xceed.Grid.Column();
            this.colSelThreshold = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column13 = new Xceed.Grid.DataCell();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column13 = new Xceed.Grid.ColumnManagerCell();
            this.panelSel = new System.Windows.Forms.Panel();
            this.winPanel5 = new Xceed.Editors.WinPanel();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.lblSel = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnDelOne = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnAddOne = new Xceed.Editors.WinButton();
            this.panelButtonsTop = new System.Windows.Forms.Panel();
            this.panelButtonsLeft = new System.Windows.Forms.Panel();
            this.panelButtonsRight = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
            this.imagelistTree = new System.Windows.Forms.ImageList(this.components);
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.lblFolders = new System.Windows.Forms.Label();
            this.btnNewFolder = new Xceed.Editors.WinButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemMove = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemMove");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
            this.numericViewer4 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor4 = new Xceed.Grid.Editors.NumericEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions2Left = new Xceed.Editors.WinPanel();
            this.chkRfc822 = new Xceed.Editors.WinCheckBox();
            this.chkXReceiver = new Xceed.Editors.WinCheckBox();
            this.panelAvail.SuspendLayout();
            this.winPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.panelSel.SuspendLayout();
            this.winPanel5.SuspendLayout();
            this.winPanel3.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelOptions2Left.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAvail
            // 
            this.panelAvail.Controls.Add(this.winPanel4);
            this.panelAvail.Controls.Add(this.winPanel2);
            this.panelAvail.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAvail.Location = new System.Drawing.Point(150, 24);
            this.panelAvail.Name = "panelAvail";
            this.panelAvail.Size = new System.Drawing.Size(264, 269);
            this.panelAvail.TabIndex = 18;
            // 
            // winPanel4
            // 
            this.winPanel4.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel4.Controls.Add(this.gridAvailable);
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel4.Location = new System.Drawing.Point(0, 20);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(264, 249);
            this.winPanel4.TabIndex = 21;
            this.winPanel4.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // gridAvailable
            // 
            this.gridAvailable.AllowCellNavigation = false;
            this.gridAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAvailable.Columns.Add(this.colAvailName);
            this.gridAvailable.Columns.Add(this.colAvailDesc);
            this.gridAvailable.Columns.Add(this.colAvailImage);
            this.gridAvailable.Columns.Add(this.colAvailThreshold);
            this.gridAvailable.DataRowTemplate = this.dataRowTemplate1;
            this.gridAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAvailable.FixedColumnSplitter.Visible = false;
            this.gridAvailable.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridAvailable.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridAvailable.GridLineColor = System.Drawing.Color.Transparent;
            this.gridAvailable.Location = new System.Drawing.Point(0, 0);
            this.gridAvailable.Name = "gridAvailable";
            this.gridAvailable.ReadOnly = true;
            this.gridAvailable.RowSelectorPane.Visible = false;
            this.gridAvailable.ShowFocusRectangle = false;
            this.gridAvailable.Size = new System.Drawing.Size(262, 247);
            this.gridAvailable.TabIndex = 19;
            this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
            this.gridAvailable.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridAvailable.WordWrap = false;
            this.gridAvailable.SelectedRowsChanged += new System.EventHandler(this.gridAvailable_SelectedRowsChanged);
            this.gridAvailable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.gridAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAvailable_KeyPress);
            this.gridAvailable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            // 
            // colAvailName
            // 
            this.colAvailName.VisibleIndex = 1;
            this.colAvailName.Initialize("NAME", typeof(string));
            // 
            // colAvailDesc
            // 
            this.colAvailDesc.VisibleIndex = 2;
            this.colAvailDesc.Width = 200;
            this.colAvailDesc.Initialize("DESC", typeof(string));
            // 
            // colAvailImage
            // 
            this.colAvailImage.CanBeSorted = false;
            this.colAvailImage.Title = "";
            this.colAvailImage.VisibleIndex = 0;
            this.colAvailImage.Width = 18;
            this.colAvailImage.Initialize("IMAGE", typeof(int));
            // 
            // colAvailThreshold
            // 
            this.colAvailThreshold.VisibleIndex = 3;
            this.colAvailThreshold.Width = 75;
            this.colAvailThreshold.Initialize("THRESHOLD", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate1column1.Initialize("NAME");
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate1column11.Initialize("DESC");
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate1column12.Initialize("IMAGE");
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column13.Initialize("THRESHOLD");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column11.Initialize("DESC");
            this.cellcolumnManagerRow1column12.Initialize("IMAGE");
            this.cellcolumnManagerRow1column13.Initialize("THRESHOLD");
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblAvail);
            this.winPanel2.Controls.Add(this.btnNew);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(264, 20);
            this.winPanel2.TabIndex = 20;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblAvail
            // 
            this.lblAvail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAvail.Location = new System.Drawing.Point(0, 0);
            this.lblAvail.Name = "lblAvail";
            this.lblAvail.Size = new System.Drawing.Size(184, 20);
            this.lblAvail.TabIndex = 11;
            this.lblAvail.Text = "avail items:";
            this.lblAvail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.Location = new System.Drawing.Point(184, 0);
            this.btnNew.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 20);
            this.btnNew.TabIndex = 1;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // column2
            // 
            this.column2.VisibleIndex = 2147483647;
            this.column2.Initialize("column2", typeof(string));
            // 
            // gridSelected
            // 
            this.gridSelected.AllowCellNavigation = false;
            this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSelected.Columns.Add(this.colSelName);
            this.gridSelected.Columns.Add(this.colSelDesc);
            this.gridSelected.Columns.Add(this.colSelImage);
            this.gridSelected.Columns.Add(this.colSelThreshold);
            this.gridSelected.DataRowTemplate = this.dataRowTemplate2;
            this.gridSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSelected.FixedColumnSplitter.Visible = false;
            this.gridSelected.FixedHeaderRows.Add(this.columnManagerRow2);
            this.gridSelected.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridSelected.GridLineColor = System.Drawing.Color.Transparent;
            this.gridSelected.Location = new System.Drawing.Point(0, 0);
            this.gridSelected.Name = "gridSelected";
            this.gridSelected.ReadOnly = true;
            this.gridSelected.RowSelectorPane.Visible = false;
            this.gridSelected.ShowFocusRectangle = false;
            this.gridSelected.Size = new System.Drawing.Size(300, 247);
            this.gridSelected.TabIndex = 19;
            this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
            this.gridSelected.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridSelected.WordWrap = false;
            this.gridSelected.SelectedRowsChanged += new System.EventHandler(this.gridSelected_SelectedRowsChanged);
            this.gridSelected.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.gridSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridSelected_KeyPress);
            this.gridSelected.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            // 
            // colSelName
            // 
            this.colSelName.VisibleIndex = 1;
            this.colSelName.Initialize("NAME", typeof(string));
            // 
            // colSelDesc
            // 
            this.colSelDesc.VisibleIndex = 2;
            this.colSelDesc.Width = 200;
            this.colSelDesc.Initialize("DESC", typeof(string));
            // 
            // colSelImage
            // 
            this.colSelImage.CanBeSorted = false;
            this.colSelImage.Title = "";
            this.colSelImage.VisibleIndex = 0;
            this.colSelImage.Width = 18;
            this.colSelImage.Initialize("IMAGE", typeof(int));
            // 
            // colSelThreshold
            // 
            this.colSelThreshold.VisibleIndex = 3;
            this.colSelThreshold.Width = 75;
            this.colSelThreshold.Initialize("THRESHOLD", typeof(int));
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column11);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column12);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column13);
            this.dataRowTemplate2.Height = 17;
            this.celldataRowTemplate2column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate2column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate2column1.Initialize("NAME");
            this.celldataRowTemplate2column11.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate2column11.Initialize("DESC");
            this.celldataRowTemplate2column12.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate2column12.Initialize("IMAGE");
            this.celldataRowTemplate2column13.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column13.Initialize("THRESHOLD");
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.AllowColumnReorder = false;
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column11);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column13);
            this.columnManagerRow2.Height = 16;
            this.cellcolumnManagerRow2column1.Initialize("NAME");
            this.cellcolumnManagerRow2column11.Initialize("DESC");
            this.cellcolumnManagerRow2column12.Initialize("IMAGE");
            this.cellcolumnManagerRow2column13.Initialize("THRESHOLD");
            // 
            // panelSel
            // 
            this.panelSel.Controls.Add(this.winPanel5);
            this.panelSel.Controls.Add(this.winPanel3);
            this.panelSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSel.Location = new System.Drawing.Point(482, 24);
            this.panelSel.Name = "panelSel";
            this.panelSel.Size = new System.Drawing.Size(302, 269);
            this.panelSel.TabIndex = 20;
            // 
            // winPanel5
            // 
            this.winPanel5.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel5.Controls.Add(this.gridSelected);
            this.winPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel5.Location = new System.Drawing.Point(0, 20);
            this.winPanel5.Name = "winPanel5";
            this.winPanel5.Size = new System.Drawing.Size(302, 249);
            this.winPanel5.TabIndex = 27;
            this.winPanel5.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel3
            // 
            this.winPanel3.Controls.Add(this.lblSel);
            this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel3.Location = new System.Drawing.Point(0, 0);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(302, 20);
            this.winPanel3.TabIndex = 26;
            this.winPanel3.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblSel
            // 
            this.lblSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSel.Location = new System.Drawing.Point(0, 0);
            this.lblSel.Name = "lblSel";
            this.lblSel.Size = new System.Drawing.Size(302, 20);
            this.lblSel.TabIndex = 11;
            this.lblSel.Text = "sel items:";
            this.lblSel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDelOne);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnAddOne);
            this.panelButtons.Controls.Add(this.panelButtonsTop);
            this.panelButtons.Controls.Add(this.panelButtonsLeft);
            this.panelButtons.Controls.Add(this.panelButtonsRight);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(414, 24);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(68, 269);
            this.panelButtons.TabIndex = 21;
            this.panelButtons.SizeChanged += new System.EventHandler(this.panelButtons_SizeChanged);
            // 
            // btnDelOne
            // 
            this.btnDelOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDelOne.Enabled = false;
            this.btnDelOne.Image = ((System.Drawing.Image)(resources.GetObject("btnDelOne.Image")));
            this.btnDelOne.Location = new System.Drawing.Point(4, 102);
            this.btnDelOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
            this.btnDelOne.Name = "btnDelOne";
            this.btnDelOne.Size = new System.Drawing.Size(60, 30);
            this.btnDelOne.TabIndex = 10;
            this.btnDelOne.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnDelOne.Click += new System.EventHandler(this.btnDelOne_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsSep1.Location = new System.Drawing.Point(4, 98);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(60, 4);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnAddOne
            // 
            this.btnAddOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAddOne.Enabled = false;
            this.btnAddOne.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOne.Image")));
            this.btnAddOne.Location = new System.Drawing.Point(4, 68);
            this.btnAddOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(60, 30);
            this.btnAddOne.TabIndex = 9;
            this.btnAddOne.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnAddOne.Click += new System.EventHandler(this.btnAddOne_Click);
            // 
            // panelButtonsTop
            // 
            this.panelButtonsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop.Location = new System.Drawing.Point(4, 0);
            this.panelButtonsTop.Name = "panelButtonsTop";
            this.panelButtonsTop.Size = new System.Drawing.Size(60, 68);
            this.panelButtonsTop.TabIndex = 0;
            // 
            // panelButtonsLeft
            // 
            this.panelButtonsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonsLeft.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsLeft.Name = "panelButtonsLeft";
            this.panelButtonsLeft.Size = new System.Drawing.Size(4, 269);
            this.panelButtonsLeft.TabIndex = 2;
            // 
            // panelButtonsRight
            // 
            this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsRight.Location = new System.Drawing.Point(64, 0);
            this.panelButtonsRight.Name = "panelButtonsRight";
            this.panelButtonsRight.Size = new System.Drawing.Size(4, 269);
            this.panelButtonsRight.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.treeviewItems);
            this.panel4.Controls.Add(this.winPanel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 24);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(148, 269);
            this.panel4.TabIndex = 22;
            // 
            // treeviewItems
            // 
            this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewItems.ItemsImageList = this.imagelistTree;
            this.treeviewItems.Location = new System.Drawing.Point(0, 20);
            this.treeviewItems.Name = "treeviewItems";
            this.treeviewItems.Size = new System.Drawing.Size(148, 249);
            this.treeviewItems.TabIndex = 0;
            this.treeviewItems.Text = "treeviewItems";
            this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
            // 
            // imagelistTree
            // 
            this.imagelistTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistTree.ImageStream")));
            this.imagelistTree.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistTree.Images.SetKeyName(0, "");
            this.imagelistTree.Images.SetKeyName(1, "");
            this.imagelistTree.Images.SetKeyName(2, "");
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.lblFolders);
            this.winPanel1.Controls.Add(this.btnNewFolder);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(148, 20);
            this.winPanel1.TabIndex = 25;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblFolders
            // 
            this.lblFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFolders.Location = new System.Drawing.Point(0, 0);
            this.lblFolders.Name = "lblFolders";
            this.lblFolders.Size = new System.Drawing.Size(68, 20);
            this.lblFolders.TabIndex = 12;
            this.lblFolders.Text = "folders:";
            this.lblFolders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnNewFolder.Image")));
            this.btnNewFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewFolder.Location = new System.Drawing.Point(68, 0);
            this.btnNewFolder.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new System.Drawing.Size(80, 20);
            this.btnNewFolder.TabIndex = 0;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(148, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(2, 269);
            this.splitter1.TabIndex = 23;
            this.splitter1.TabStop = false;
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(784, 24);
            this.contextMenuBarItems.TabIndex = 107;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemProperties,
            this.contextMenuItemSep1,
            this.contextMenuItemRename,
            this.contextMenuItemDuplicate,
            this.contextMenuItemMove,
            this.contextMenuItemDelete,
            this.contextMenuItemSep2,
            this.contextMenuItemRefresh});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemProperties
            // 
            this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
            this.contextMenuItemProperties.Name = "contextMenuItemProperties";
            this.contextMenuItemProperties.Text = "contextMenuItemProperties";
            this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
            // 
            // contextMenuItemSep1
            // 
            this.contextMenuItemSep1.Name = "contextMenuItemSep1";
            // 
            // contextMenuItemRename
            // 
            this.contextMenuItemRename.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRename.Image")));
            this.contextMenuItemRename.Name = "contextMenuItemRename";
            this.contextMenuItemRename.Text = "contextMenuItemRename";
            this.contextMenuItemRename.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRename_Click);
            // 
            // contextMenuItemDuplicate
            // 
            this.contextMenuItemDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDuplicate.Image")));
            this.contextMenuItemDuplicate.Name = "contextMenuItemDuplicate";
            this.contextMenuItemDuplicate.Text = "contextMenuItemDuplicate";
            this.contextMenuItemDuplicate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDuplicate_Click);
            // 
            // contextMenuItemMove
            // 
            this.contextMenuItemMove.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemMove.Image")));
            this.contextMenuItemMove.Name = "contextMenuItemMove";
            this.contextMenuItemMove.Text = "contextMenuItemMove";
            this.contextMenuItemMove.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemMove_Click);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
            this.contextMenuItemDelete.Name = "contextMenuItemDelete";
            this.contextMenuItemDelete.Text = "contextMenuItemDelete";
            this.contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDelete_Click);
            // 
            // contextMenuItemSep2
            // 
            this.contextMenuItemSep2.Name = "contextMenuItemSep2";
            // 
            // contextMenuItemRefresh
            // 
            this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
            this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor2
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor1
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor2
            // 
            this.numericEditor2.TemplateControl.AllowDropDown = false;
            this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
            this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor2.TemplateControl.Name = "";
            this.numericEditor2.TemplateControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor3
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor4
            // 
            this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
            this.textEditor4.TemplateControl.DropDownButton = null;
            this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor4.TemplateControl.Name = "";
            this.textEditor4.TemplateControl.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor3
            // 
            this.numericEditor3.TemplateControl.AllowDropDown = false;
            this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
            this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor3.TemplateControl.Name = "";
            this.numericEditor3.TemplateControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor4
            // 
            this.numericEditor4.TemplateControl.AllowDropDown = false;
            this.numericEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor4.TemplateControl.Controls.Add(this.numericEditor4.TemplateControl.TextBoxArea);
            this.numericEditor4.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor4.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor4.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor4.TemplateControl.Name = "";
            this.numericEditor4.TemplateControl.TabIndex = 0;
            this.numericEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panelOptions2Left);
            this.panel5.Controls.Add(this.picCategory);
            this.panel5.Controls.Add(this.picCaption);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 293);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(784, 47);
            this.panel5.TabIndex = 108;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(784, 4);
            this.panel7.TabIndex = 9;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(627, 26);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 110;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(651, 26);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 109;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelOptions2Left
            // 
            this.panelOptions2Left.Controls.Add(this.chkRfc822);
            this.panelOptions2Left.Controls.Add(this.chkXReceiver);
            this.panelOptions2Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions2Left.Location = new System.Drawing.Point(0, 4);
            this.panelOptions2Left.Name = "panelOptions2Left";
            this.panelOptions2Left.Size = new System.Drawing.Size(320, 43);
            this.panelOptions2Left.TabIndex = 111;
            // 
            // chkRfc822
            // 
            this.chkRfc822.Checked = false;
            this.chkRfc822.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkRfc822.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkRfc822.Location = new System.Drawing.Point(0, 20);
            this.chkRfc822.Name = "chkRfc822";
            this.chkRfc822.Size = new System.Drawing.Size(320, 20);
            this.chkRfc822.TabIndex = 1;
            this.chkRfc822.Text = "check rfc822";
            this.chkRfc822.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkXReceiver
            // 
            this.chkXReceiver.Checked = false;
            this.chkXReceiver.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkXReceiver.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkXReceiver.Location = new System.Drawing.Point(0, 0);
            this.chkXReceiver.Name = "chkXReceiver";
            this.chkXReceiver.Size = new System.Drawing.Size(320, 20);
            this.chkXReceiver.TabIndex = 0;
            this.chkXReceiver.Text = "check x-receiver";
            this.chkXReceiver.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // ucCondRecipientInFilter
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelSel);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelAvail);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panel5);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCondRecipientInFilter";
            this.Size = new System.Drawing.Size(784, 340);
            this.Resize += new System.EventHandler(this.ucCondMsgLanguage_Resize);
            this.panelAvail.ResumeLayout(false);
            this.winPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.panelSel.ResumeLayout(false);
            this.winPanel5.ResumeLayout(false);
            this.winPanel3.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelOptions2Left.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
