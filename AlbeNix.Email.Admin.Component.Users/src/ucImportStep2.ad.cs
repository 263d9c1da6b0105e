/*
 * Lets an administrator pick mail-enabled Active Directory entries and saves them as licensed
 * users, as one wizard step. It has two modes. In "selected" mode a container tree is loaded one
 * level at a time, each picked node fills the available grid, and rows are moved by hand into the
 * selected grid. In "all" mode a subtree search fills the selected grid during validation. Every
 * row's Tag holds the licensed-user object that duplicate checks, license checks and saving read
 * later. ValidateData also replaces ItemDataList.Object with a new user selection and filters the
 * selected grid, so GetNextStep relies on it having run first.
 */
using System;
using System.Net.Mail;
using System.DirectoryServices;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Editors;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;
using Xceed.Utils.Collections;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Beyond the designer controls, state lives in a few places: ItemDataList.Object holds the
    /// user selection, linkCustomCredentials.Tag the credentials, txtDC.Tag the last queried
    /// server, and each grid row's Tag its licensed-user object.
    /// </summary>
    public class ucImportStep2_AD : ucBaseWizard
    {
        /// <summary>
        /// Owns the tree view and both image lists, which are created with it as their container.
        /// Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTree;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label lblDirectory;
        private System.Windows.Forms.Panel panelUsers;
        /// <summary>
        /// Lists the entries found directly inside the tree node picked last. FillADUserList
        /// refills it on each selection, and rows leave it through btnAdd_Click.
        /// </summary>
        private Xceed.Grid.GridControl gridAvailUsers;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column colAvailEmail;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column colAvailName;
        private Xceed.Grid.Column colAvailImage;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelButtonsTop;
        private System.Windows.Forms.Panel panelButtonsSep1;
        /// <summary>
        /// Holds the rows to import. The user fills it in "selected" mode, and ValidateData fills
        /// it in "all" mode. GetNextStep saves whatever rows remain after validation.
        /// </summary>
        private Xceed.Grid.GridControl gridSelUsers;
        private Xceed.Grid.Column colSelImage;
        private Xceed.Grid.Column colSelName;
        private Xceed.Grid.Column colSelEmail;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.DataCell dataCell1;
        private Xceed.Grid.DataCell dataCell2;
        private Xceed.Grid.DataCell dataCell3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.ColumnManagerCell columnManagerCell1;
        private Xceed.Grid.ColumnManagerCell columnManagerCell2;
        private Xceed.Grid.ColumnManagerCell columnManagerCell3;
        private System.Windows.Forms.Panel panelSelUsers;
        private System.Windows.Forms.Label lblSelUsers;
        private System.Windows.Forms.Panel panelAvailUsers;
        private System.Windows.Forms.Label lblAvailUsers;
        /// <summary>
        /// Each real node carries an ILdapObject in Tag. A node not yet expanded carries one
        /// placeholder child whose Tag is a marker string.
        /// </summary>
        private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.Column colAvailType;
        private Xceed.Grid.Column colAvailPath;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
        private Xceed.Grid.DataCell celldataRowTemplate1column14;
        private Xceed.Grid.Column colAvailDomainName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
        private Xceed.Grid.DataCell celldataRowTemplate1column15;
        private Xceed.Grid.Column colSelType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
        private Xceed.Grid.DataCell celldataRow1column1;
        private Xceed.Grid.Column colSelPath;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column11;
        private Xceed.Grid.DataCell celldataRow1column11;
        private Xceed.Grid.Column colSelDomainName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column12;
        private Xceed.Grid.DataCell celldataRow1column12;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
        private Xceed.Grid.DataCell celldataRowTemplate1column16;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column17;
        private Xceed.Grid.DataCell celldataRowTemplate1column17;
        private Xceed.Grid.Column colAvailManagerName;
        private Xceed.Grid.Column colAvailManEmail;
        private Xceed.Grid.Column colSelManName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column13;
        private Xceed.Grid.DataCell celldataRow1column13;
        private Xceed.Grid.Column colSelManEmail;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column14;
        private Xceed.Grid.DataCell celldataRow1column14;
        private System.Windows.Forms.Panel panelComputerEx;
        private System.Windows.Forms.RadioButton radioDefaultDC;
        private System.Windows.Forms.RadioButton radioDC;
        private System.Windows.Forms.Panel panelDC;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private Xceed.Grid.Column colAvailComputer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column18;
        private Xceed.Grid.DataCell celldataRowTemplate1column18;
        private Xceed.Grid.Column colSelComputer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column15;
        private Xceed.Grid.DataCell celldataRow1column15;
        private Xceed.Grid.Column colAvailJunkEnable;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column19;
        private Xceed.Grid.DataCell celldataRowTemplate1column19;
        private Xceed.Grid.Column colSelJunkEnable;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column16;
        private Xceed.Grid.DataCell celldataRow1column16;
        private Xceed.Grid.Column colAvailMbxPath;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column110;
        private Xceed.Grid.DataCell celldataRowTemplate1column110;
        private Xceed.Grid.Column colAvailAccName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column111;
        private Xceed.Grid.DataCell celldataRowTemplate1column111;
        private Xceed.Grid.Column colSelMbxPath;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column17;
        private Xceed.Grid.DataCell celldataRow1column17;
        private Xceed.Grid.Column colSelAccName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column18;
        private Xceed.Grid.DataCell celldataRow1column18;
        private Xceed.Grid.Column colAvailMbxServer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column112;
        private Xceed.Grid.DataCell celldataRowTemplate1column112;
        private Xceed.Grid.Column colSelMbxServer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column19;
        private Xceed.Grid.DataCell celldataRow1column19;
        private Xceed.Grid.Column colAvailOtherMailbox;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column113;
        private Xceed.Grid.DataCell celldataRowTemplate1column113;
        private Xceed.Grid.Column colSelOtherMailbox;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column110;
        private Xceed.Grid.DataCell celldataRow1column110;
        private System.Windows.Forms.RadioButton radioAllUsers;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton radioOnlyUsers;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelQueryLeft;
        private System.Windows.Forms.Panel panelUserOptions99;
        private System.Windows.Forms.Panel panelQuery99;
        private System.Windows.Forms.Panel panel99;
        /// <summary>
        /// The Tag of this box remembers the server name last used for a directory query, so an
        /// unchanged name is not queried twice.
        /// </summary>
        private Xceed.Editors.WinTextBox txtDC;
        private Xceed.Editors.WinButton btnDC;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panelQueryFilter;
        private System.Windows.Forms.Panel panelSearchRoot;
        private Xceed.Editors.WinTextBox txtQueryFilter;
        private Xceed.Editors.WinTextBox txtSearchRoot;
        private Xceed.Editors.WinButton btnSearchRoot;
        private Xceed.Editors.WinCheckBox chkResolveGroups;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private Xceed.Grid.Editors.TextEditor textEditor5;
        private Xceed.Grid.Editors.TextEditor textEditor6;
        private Xceed.Grid.Editors.TextEditor textEditor7;
        private Xceed.Grid.Editors.TextEditor textEditor8;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor9;
        private Xceed.Grid.Editors.TextEditor textEditor10;
        private Xceed.Grid.Editors.TextEditor textEditor11;
        private Xceed.Grid.Editors.TextEditor textEditor12;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor13;
        private Xceed.Grid.Editors.TextEditor textEditor14;
        private Xceed.Grid.Editors.TextEditor textEditor15;
        private Xceed.Grid.Editors.TextEditor textEditor16;
        private Xceed.Grid.Editors.TextEditor textEditor17;
        private Xceed.Grid.Editors.TextEditor textEditor18;
        private Xceed.Grid.Editors.TextEditor textEditor19;
        private Xceed.Grid.Editors.TextEditor textEditor20;
        private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
        private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor21;
        private Xceed.Grid.Editors.TextEditor textEditor22;
        private Xceed.Grid.Editors.TextEditor textEditor23;
        private Xceed.Grid.Editors.TextEditor textEditor24;
        /// <summary>
        /// The IMAGE column picks its picture from this list by the integer stored in the cell,
        /// which the code sets from the licensed user's type.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        private Xceed.Editors.WinButton btnDelOne;
        private Xceed.Editors.WinButton btnAddOne;
        private Xceed.Editors.WinCheckBox chkQuery;
        private Xceed.Editors.WinCheckBox chkSearchRoot;
        /// <summary>
        /// Index 0 of this list is used for every container node, the root included.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistTreeview;
        /// <summary>
        /// This picture box is hidden. It only carries the image that Init hands to the wizard as
        /// the normal step picture and as the properties picture.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        /// <summary>
        /// This picture box is hidden too. It only supplies the wizard image used when the step
        /// runs inside the config wizard.
        /// </summary>
        private System.Windows.Forms.PictureBox picConfig;
        private Xceed.Grid.Column colPriGroupId;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column114;
        private Xceed.Grid.DataCell celldataRowTemplate1column114;
        private Xceed.Grid.Column colSelPriGroupId;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column111;
        private Xceed.Grid.DataCell celldataRow1column111;
        /// <summary>
        /// The link's Tag carries the custom credentials, or null when none were chosen. Every
        /// LdapObject built in this control reads them from there.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkCustomCredentials;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel6;

        /// <summary>
        /// InitializeComponent must run first, because every later line sets text or viewers on
        /// controls it creates. Any exception is shown in a dialog, and the control may then be
        /// left with designer default texts.
        /// </summary>
        public ucImportStep2_AD()
        {
            try
            {
                InitializeComponent();

                FontUtils.UpdateFont(this);

                // Restores saved control sizes for this control. Dispose calls SaveControlSize
                // with the same assembly, which forms the matching pair.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                radioDefaultDC.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_RADIODEFAULTDC");
                radioDC.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_RADIOUSEDC");
                radioAllUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_RADIOALLUSERS");
                this.linkCustomCredentials.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_LINKCUSTOMCREDENTIALS");
                this.chkQuery.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_LBLFILTER");
                this.chkSearchRoot.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_LBLSEARCHROOT");
                this.btnSearchRoot.Text = ResourceUtils.GetString("BTN_BROWSE");

                radioOnlyUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_RADIOONLYUSERS");
                lblDirectory.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_LBLAD");

                lblAvailUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_LBLAVAILABLEUSERS");
                lblSelUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_LBLSELECTEDUSERS");

                // The image viewer draws imagelistItems entries by the integer value of the IMAGE
                // cell. Rows store (int) user type there, so adding a user type needs a matching
                // image at that index.
                this.colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
                this.colAvailName.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_COLNAME");
                this.colAvailEmail.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_COLEMAIL");

                // The selected grid gets its own viewer on the same image list, so a moved row
                // shows the same icon on both sides.
                this.colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
                this.colSelName.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_COLNAME");
                this.colSelEmail.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_COLEMAIL");
                this.chkResolveGroups.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_CHKRESOLVE");

                this.btnAddOne.Text = ResourceUtils.GetString("BTN_ADDONE");
                this.btnDelOne.Text = ResourceUtils.GetString("BTN_REMOVEONE");
            }
            catch (Exception e)
            {
                var c_frm = new frmException(e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Sizes are saved only on an explicit dispose, and before the container is released, so
        /// the values are read while the controls still exist.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception e)
            {
                var c_frm = new frmException(e);
                c_frm.ShowDialog();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Both grids declare the same fifteen fields, IMAGE through PRI_GROUP_ID, of which only
        /// IMAGE, NAME and EMAIL are visible. Row moves copy cells by field name, so a field added
        /// to one grid has to be added to the other. Double-clicking a visible cell runs
        /// btnAdd_Click in the available grid and btnDel_Click in the selected grid. The server,
        /// query, filter and search-root panels start disabled, and chkResolveGroups starts
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportStep2_AD));
            this.panelTree = new System.Windows.Forms.Panel();
            this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
            this.imagelistTreeview = new System.Windows.Forms.ImageList(this.components);
            this.lblDirectory = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelUsers = new System.Windows.Forms.Panel();
            this.panelSelUsers = new System.Windows.Forms.Panel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.gridSelUsers = new Xceed.Grid.GridControl();
            this.colSelImage = new Xceed.Grid.Column();
            this.colSelName = new Xceed.Grid.Column();
            this.colSelEmail = new Xceed.Grid.Column();
            this.colSelType = new Xceed.Grid.Column();
            this.colSelPath = new Xceed.Grid.Column();
            this.colSelDomainName = new Xceed.Grid.Column();
            this.colSelManName = new Xceed.Grid.Column();
            this.colSelManEmail = new Xceed.Grid.Column();
            this.colSelComputer = new Xceed.Grid.Column();
            this.colSelJunkEnable = new Xceed.Grid.Column();
            this.colSelMbxPath = new Xceed.Grid.Column();
            this.colSelAccName = new Xceed.Grid.Column();
            this.colSelMbxServer = new Xceed.Grid.Column();
            this.colSelOtherMailbox = new Xceed.Grid.Column();
            this.colSelPriGroupId = new Xceed.Grid.Column();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.dataCell1 = new Xceed.Grid.DataCell();
            this.dataCell2 = new Xceed.Grid.DataCell();
            this.dataCell3 = new Xceed.Grid.DataCell();
            this.celldataRow1column1 = new Xceed.Grid.DataCell();
            this.celldataRow1column11 = new Xceed.Grid.DataCell();
            this.celldataRow1column12 = new Xceed.Grid.DataCell();
            this.celldataRow1column13 = new Xceed.Grid.DataCell();
            this.celldataRow1column14 = new Xceed.Grid.DataCell();
            this.celldataRow1column15 = new Xceed.Grid.DataCell();
            this.celldataRow1column16 = new Xceed.Grid.DataCell();
            this.celldataRow1column17 = new Xceed.Grid.DataCell();
            this.celldataRow1column18 = new Xceed.Grid.DataCell();
            this.celldataRow1column19 = new Xceed.Grid.DataCell();
            this.celldataRow1column110 = new Xceed.Grid.DataCell();
            this.celldataRow1column111 = new Xceed.Grid.DataCell();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.columnManagerCell1 = new Xceed.Grid.ColumnManagerCell();
            this.columnManagerCell2 = new Xceed.Grid.ColumnManagerCell();
            this.columnManagerCell3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column14 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column15 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column16 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column17 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column18 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column19 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column110 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column111 = new Xceed.Grid.ColumnManagerCell();
            this.lblSelUsers = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnDelOne = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnAddOne = new Xceed.Editors.WinButton();
            this.panelButtonsTop = new System.Windows.Forms.Panel();
            this.panelAvailUsers = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridAvailUsers = new Xceed.Grid.GridControl();
            this.colAvailImage = new Xceed.Grid.Column();
            this.colAvailName = new Xceed.Grid.Column();
            this.colAvailEmail = new Xceed.Grid.Column();
            this.colAvailType = new Xceed.Grid.Column();
            this.colAvailPath = new Xceed.Grid.Column();
            this.colAvailDomainName = new Xceed.Grid.Column();
            this.colAvailManagerName = new Xceed.Grid.Column();
            this.colAvailManEmail = new Xceed.Grid.Column();
            this.colAvailComputer = new Xceed.Grid.Column();
            this.colAvailJunkEnable = new Xceed.Grid.Column();
            this.colAvailMbxPath = new Xceed.Grid.Column();
            this.colAvailAccName = new Xceed.Grid.Column();
            this.colAvailMbxServer = new Xceed.Grid.Column();
            this.colAvailOtherMailbox = new Xceed.Grid.Column();
            this.colPriGroupId = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column17 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column18 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column19 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column110 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column111 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column112 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column113 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column114 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column17 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column18 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column19 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column110 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column111 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column112 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column113 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column114 = new Xceed.Grid.ColumnManagerCell();
            this.lblAvailUsers = new System.Windows.Forms.Label();
            this.panelComputerEx = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.linkCustomCredentials = new System.Windows.Forms.LinkLabel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panelDC = new System.Windows.Forms.Panel();
            this.txtDC = new Xceed.Editors.WinTextBox();
            this.btnDC = new Xceed.Editors.WinButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioDC = new System.Windows.Forms.RadioButton();
            this.radioDefaultDC = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.picConfig = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelUserOptions99 = new System.Windows.Forms.Panel();
            this.radioOnlyUsers = new System.Windows.Forms.RadioButton();
            this.panelQuery99 = new System.Windows.Forms.Panel();
            this.panelSearchRoot = new System.Windows.Forms.Panel();
            this.txtSearchRoot = new Xceed.Editors.WinTextBox();
            this.btnSearchRoot = new Xceed.Editors.WinButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chkSearchRoot = new Xceed.Editors.WinCheckBox();
            this.panel99 = new System.Windows.Forms.Panel();
            this.panelQueryFilter = new System.Windows.Forms.Panel();
            this.txtQueryFilter = new Xceed.Editors.WinTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkQuery = new Xceed.Editors.WinCheckBox();
            this.panelQueryLeft = new System.Windows.Forms.Panel();
            this.radioAllUsers = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkResolveGroups = new Xceed.Editors.WinCheckBox();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor7 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor8 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.textEditor9 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor10 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor11 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor12 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor13 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor14 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor15 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor16 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor17 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor18 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor19 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor20 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.textEditor21 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor22 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor23 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor24 = new Xceed.Grid.Editors.TextEditor();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
            this.panelUsers.SuspendLayout();
            this.panelSelUsers.SuspendLayout();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelAvailUsers.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelComputerEx.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelDC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDC)).BeginInit();
            this.txtDC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelUserOptions99.SuspendLayout();
            this.panelQuery99.SuspendLayout();
            this.panelSearchRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchRoot)).BeginInit();
            this.txtSearchRoot.SuspendLayout();
            this.panelQueryFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtQueryFilter)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor10.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor11.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor12.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor13.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor14.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor15.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor16.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor17.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor18.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor19.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor20.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor21.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor22.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor23.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor24.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.treeviewItems);
            this.panelTree.Controls.Add(this.lblDirectory);
            this.panelTree.Controls.Add(this.panel5);
            this.panelTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTree.Location = new System.Drawing.Point(0, 214);
            this.panelTree.Name = "panelTree";
            this.panelTree.Size = new System.Drawing.Size(188, 314);
            this.panelTree.TabIndex = 0;
            // 
            // treeviewItems
            // 
            this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewItems.ItemsImageList = this.imagelistTreeview;
            this.treeviewItems.Location = new System.Drawing.Point(16, 16);
            this.treeviewItems.Name = "treeviewItems";
            this.treeviewItems.Size = new System.Drawing.Size(172, 298);
            this.treeviewItems.TabIndex = 2;
            this.treeviewItems.Text = "treeviewItems";
            this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treviewItems_SelectedItemChanged);
            this.treeviewItems.ItemDoubleClick += new Xceed.SmartUI.SmartItemEventHandler(this.treeviewItems_ItemDoubleClick);
            // 
            // imagelistTreeview
            // 
            this.imagelistTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistTreeview.ImageStream")));
            this.imagelistTreeview.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistTreeview.Images.SetKeyName(0, "");
            this.imagelistTreeview.Images.SetKeyName(1, "");
            // 
            // lblDirectory
            // 
            this.lblDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDirectory.Location = new System.Drawing.Point(16, 0);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(172, 16);
            this.lblDirectory.TabIndex = 0;
            this.lblDirectory.Text = "Tree:";
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(16, 314);
            this.panel5.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(188, 214);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 314);
            this.splitter1.TabIndex = 10;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // panelUsers
            // 
            this.panelUsers.Controls.Add(this.panelSelUsers);
            this.panelUsers.Controls.Add(this.panelButtons);
            this.panelUsers.Controls.Add(this.panelAvailUsers);
            this.panelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUsers.Location = new System.Drawing.Point(192, 214);
            this.panelUsers.Name = "panelUsers";
            this.panelUsers.Size = new System.Drawing.Size(504, 314);
            this.panelUsers.TabIndex = 1;
            // 
            // panelSelUsers
            // 
            this.panelSelUsers.Controls.Add(this.winPanel2);
            this.panelSelUsers.Controls.Add(this.lblSelUsers);
            this.panelSelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSelUsers.Location = new System.Drawing.Point(332, 0);
            this.panelSelUsers.Name = "panelSelUsers";
            this.panelSelUsers.Size = new System.Drawing.Size(172, 314);
            this.panelSelUsers.TabIndex = 3;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
            this.winPanel2.Controls.Add(this.gridSelUsers);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(0, 16);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(172, 298);
            this.winPanel2.TabIndex = 4;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // gridSelUsers
            // 
            this.gridSelUsers.AllowCellNavigation = false;
            this.gridSelUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSelUsers.Columns.Add(this.colSelImage);
            this.gridSelUsers.Columns.Add(this.colSelName);
            this.gridSelUsers.Columns.Add(this.colSelEmail);
            this.gridSelUsers.Columns.Add(this.colSelType);
            this.gridSelUsers.Columns.Add(this.colSelPath);
            this.gridSelUsers.Columns.Add(this.colSelDomainName);
            this.gridSelUsers.Columns.Add(this.colSelManName);
            this.gridSelUsers.Columns.Add(this.colSelManEmail);
            this.gridSelUsers.Columns.Add(this.colSelComputer);
            this.gridSelUsers.Columns.Add(this.colSelJunkEnable);
            this.gridSelUsers.Columns.Add(this.colSelMbxPath);
            this.gridSelUsers.Columns.Add(this.colSelAccName);
            this.gridSelUsers.Columns.Add(this.colSelMbxServer);
            this.gridSelUsers.Columns.Add(this.colSelOtherMailbox);
            this.gridSelUsers.Columns.Add(this.colSelPriGroupId);
            this.gridSelUsers.DataRowTemplate = this.dataRow1;
            this.gridSelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSelUsers.FixedColumnSplitter.Visible = false;
            this.gridSelUsers.FixedHeaderRows.Add(this.columnManagerRow2);
            this.gridSelUsers.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridSelUsers.GridLineColor = System.Drawing.Color.Transparent;
            this.gridSelUsers.Location = new System.Drawing.Point(0, 0);
            this.gridSelUsers.Name = "gridSelUsers";
            this.gridSelUsers.ReadOnly = true;
            this.gridSelUsers.RowSelectorPane.Visible = false;
            this.gridSelUsers.ShowFocusRectangle = false;
            this.gridSelUsers.Size = new System.Drawing.Size(170, 296);
            this.gridSelUsers.SynchronizeDetailGrids = false;
            this.gridSelUsers.TabIndex = 2;
            this.gridSelUsers.Trimming = System.Drawing.StringTrimming.None;
            this.gridSelUsers.UIStyle = Xceed.UI.UIStyle.System;
            this.gridSelUsers.WordWrap = false;
            this.gridSelUsers.SelectedRowsChanged += new System.EventHandler(this.gridSelUsers_SelectedRowsChanged);
            // 
            // colSelImage
            // 
            this.colSelImage.CanBeSorted = false;
            this.colSelImage.Title = "";
            this.colSelImage.VisibleIndex = 0;
            this.colSelImage.Width = 18;
            this.colSelImage.Initialize("IMAGE", typeof(int));
            // 
            // colSelName
            // 
            this.colSelName.VisibleIndex = 1;
            this.colSelName.Width = 150;
            this.colSelName.Initialize("NAME", typeof(string));
            // 
            // colSelEmail
            // 
            this.colSelEmail.VisibleIndex = 2;
            this.colSelEmail.Width = 150;
            this.colSelEmail.Initialize("EMAIL", typeof(string));
            // 
            // colSelType
            // 
            this.colSelType.Visible = false;
            this.colSelType.VisibleIndex = 3;
            this.colSelType.Initialize("TYPE", typeof(string));
            // 
            // colSelPath
            // 
            this.colSelPath.Visible = false;
            this.colSelPath.VisibleIndex = 4;
            this.colSelPath.Initialize("PATH", typeof(string));
            // 
            // colSelDomainName
            // 
            this.colSelDomainName.Visible = false;
            this.colSelDomainName.VisibleIndex = 5;
            this.colSelDomainName.Initialize("DOMAINNAME", typeof(string));
            // 
            // colSelManName
            // 
            this.colSelManName.Visible = false;
            this.colSelManName.VisibleIndex = 6;
            this.colSelManName.Initialize("MAN_NAME", typeof(string));
            // 
            // colSelManEmail
            // 
            this.colSelManEmail.Visible = false;
            this.colSelManEmail.VisibleIndex = 7;
            this.colSelManEmail.Initialize("MAN_EMAIL", typeof(string));
            // 
            // colSelComputer
            // 
            this.colSelComputer.Visible = false;
            this.colSelComputer.VisibleIndex = 8;
            this.colSelComputer.Initialize("COMPUTER", typeof(string));
            // 
            // colSelJunkEnable
            // 
            this.colSelJunkEnable.Visible = false;
            this.colSelJunkEnable.VisibleIndex = 12;
            this.colSelJunkEnable.Initialize("JUNKENABLE", typeof(bool));
            // 
            // colSelMbxPath
            // 
            this.colSelMbxPath.Visible = false;
            this.colSelMbxPath.VisibleIndex = 10;
            this.colSelMbxPath.Initialize("MBX_PATH", typeof(string));
            // 
            // colSelAccName
            // 
            this.colSelAccName.Visible = false;
            this.colSelAccName.VisibleIndex = 11;
            this.colSelAccName.Initialize("ACC_NAME", typeof(string));
            // 
            // colSelMbxServer
            // 
            this.colSelMbxServer.Visible = false;
            this.colSelMbxServer.VisibleIndex = 9;
            this.colSelMbxServer.Initialize("MBX_SERVER", typeof(string));
            // 
            // colSelOtherMailbox
            // 
            this.colSelOtherMailbox.Visible = false;
            this.colSelOtherMailbox.VisibleIndex = 13;
            this.colSelOtherMailbox.Initialize("OTHER_MAILBOX", typeof(string));
            // 
            // colSelPriGroupId
            // 
            this.colSelPriGroupId.Visible = false;
            this.colSelPriGroupId.VisibleIndex = 14;
            this.colSelPriGroupId.Initialize("PRI_GROUP_ID", typeof(int));
            // 
            // dataRow1
            // 
            this.dataRow1.Cells.Add(this.dataCell1);
            this.dataRow1.Cells.Add(this.dataCell2);
            this.dataRow1.Cells.Add(this.dataCell3);
            this.dataRow1.Cells.Add(this.celldataRow1column1);
            this.dataRow1.Cells.Add(this.celldataRow1column11);
            this.dataRow1.Cells.Add(this.celldataRow1column12);
            this.dataRow1.Cells.Add(this.celldataRow1column13);
            this.dataRow1.Cells.Add(this.celldataRow1column14);
            this.dataRow1.Cells.Add(this.celldataRow1column15);
            this.dataRow1.Cells.Add(this.celldataRow1column16);
            this.dataRow1.Cells.Add(this.celldataRow1column17);
            this.dataRow1.Cells.Add(this.celldataRow1column18);
            this.dataRow1.Cells.Add(this.celldataRow1column19);
            this.dataRow1.Cells.Add(this.celldataRow1column110);
            this.dataRow1.Cells.Add(this.celldataRow1column111);
            this.dataRow1.Height = 17;
            this.dataCell1.DoubleClick += new System.EventHandler(this.btnDel_Click);
            this.dataCell1.Initialize("IMAGE");
            this.dataCell2.DoubleClick += new System.EventHandler(this.btnDel_Click);
            this.dataCell2.Initialize("NAME");
            this.dataCell3.DoubleClick += new System.EventHandler(this.btnDel_Click);
            this.dataCell3.Initialize("EMAIL");
            this.celldataRow1column1.Initialize("TYPE");
            this.celldataRow1column11.Initialize("PATH");
            this.celldataRow1column12.Initialize("DOMAINNAME");
            this.celldataRow1column13.Initialize("MAN_NAME");
            this.celldataRow1column14.Initialize("MAN_EMAIL");
            this.celldataRow1column15.Initialize("COMPUTER");
            this.celldataRow1column16.Initialize("JUNKENABLE");
            this.celldataRow1column17.Initialize("MBX_PATH");
            this.celldataRow1column18.Initialize("ACC_NAME");
            this.celldataRow1column19.Initialize("MBX_SERVER");
            this.celldataRow1column110.Initialize("OTHER_MAILBOX");
            this.celldataRow1column111.Initialize("PRI_GROUP_ID");
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.AllowColumnReorder = false;
            this.columnManagerRow2.Cells.Add(this.columnManagerCell1);
            this.columnManagerRow2.Cells.Add(this.columnManagerCell2);
            this.columnManagerRow2.Cells.Add(this.columnManagerCell3);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column11);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column13);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column14);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column15);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column16);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column17);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column18);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column19);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column110);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column111);
            this.columnManagerRow2.Height = 16;
            this.columnManagerCell1.Initialize("IMAGE");
            this.columnManagerCell2.Initialize("NAME");
            this.columnManagerCell3.Initialize("EMAIL");
            this.cellcolumnManagerRow2column1.Initialize("TYPE");
            this.cellcolumnManagerRow2column11.Initialize("PATH");
            this.cellcolumnManagerRow2column12.Initialize("DOMAINNAME");
            this.cellcolumnManagerRow2column13.Initialize("MAN_NAME");
            this.cellcolumnManagerRow2column14.Initialize("MAN_EMAIL");
            this.cellcolumnManagerRow2column15.Initialize("COMPUTER");
            this.cellcolumnManagerRow2column16.Initialize("JUNKENABLE");
            this.cellcolumnManagerRow2column17.Initialize("MBX_PATH");
            this.cellcolumnManagerRow2column18.Initialize("ACC_NAME");
            this.cellcolumnManagerRow2column19.Initialize("MBX_SERVER");
            this.cellcolumnManagerRow2column110.Initialize("OTHER_MAILBOX");
            this.cellcolumnManagerRow2column111.Initialize("PRI_GROUP_ID");
            // 
            // lblSelUsers
            // 
            this.lblSelUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSelUsers.Location = new System.Drawing.Point(0, 0);
            this.lblSelUsers.Name = "lblSelUsers";
            this.lblSelUsers.Size = new System.Drawing.Size(172, 16);
            this.lblSelUsers.TabIndex = 3;
            this.lblSelUsers.Text = "Sel users:";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDelOne);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnAddOne);
            this.panelButtons.Controls.Add(this.panelButtonsTop);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(276, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(56, 314);
            this.panelButtons.TabIndex = 1;
            // 
            // btnDelOne
            // 
            this.btnDelOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnDelOne.Image = ((System.Drawing.Image)(resources.GetObject("btnDelOne.Image")));
            this.btnDelOne.Location = new System.Drawing.Point(0, 102);
            this.btnDelOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
            this.btnDelOne.Name = "btnDelOne";
            this.btnDelOne.Size = new System.Drawing.Size(56, 30);
            this.btnDelOne.TabIndex = 22;
            this.btnDelOne.UIStyle = Xceed.UI.UIStyle.System;
            this.btnDelOne.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsSep1.Location = new System.Drawing.Point(0, 98);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(56, 4);
            this.panelButtonsSep1.TabIndex = 2;
            // 
            // btnAddOne
            // 
            this.btnAddOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAddOne.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOne.Image")));
            this.btnAddOne.Location = new System.Drawing.Point(0, 68);
            this.btnAddOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(56, 30);
            this.btnAddOne.TabIndex = 21;
            this.btnAddOne.UIStyle = Xceed.UI.UIStyle.System;
            this.btnAddOne.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panelButtonsTop
            // 
            this.panelButtonsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop.Name = "panelButtonsTop";
            this.panelButtonsTop.Size = new System.Drawing.Size(56, 68);
            this.panelButtonsTop.TabIndex = 0;
            // 
            // panelAvailUsers
            // 
            this.panelAvailUsers.Controls.Add(this.winPanel1);
            this.panelAvailUsers.Controls.Add(this.lblAvailUsers);
            this.panelAvailUsers.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAvailUsers.Location = new System.Drawing.Point(0, 0);
            this.panelAvailUsers.Name = "panelAvailUsers";
            this.panelAvailUsers.Size = new System.Drawing.Size(276, 314);
            this.panelAvailUsers.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
            this.winPanel1.Controls.Add(this.gridAvailUsers);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 16);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(276, 298);
            this.winPanel1.TabIndex = 5;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // gridAvailUsers
            // 
            this.gridAvailUsers.AllowCellNavigation = false;
            this.gridAvailUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAvailUsers.Columns.Add(this.colAvailImage);
            this.gridAvailUsers.Columns.Add(this.colAvailName);
            this.gridAvailUsers.Columns.Add(this.colAvailEmail);
            this.gridAvailUsers.Columns.Add(this.colAvailType);
            this.gridAvailUsers.Columns.Add(this.colAvailPath);
            this.gridAvailUsers.Columns.Add(this.colAvailDomainName);
            this.gridAvailUsers.Columns.Add(this.colAvailManagerName);
            this.gridAvailUsers.Columns.Add(this.colAvailManEmail);
            this.gridAvailUsers.Columns.Add(this.colAvailComputer);
            this.gridAvailUsers.Columns.Add(this.colAvailJunkEnable);
            this.gridAvailUsers.Columns.Add(this.colAvailMbxPath);
            this.gridAvailUsers.Columns.Add(this.colAvailAccName);
            this.gridAvailUsers.Columns.Add(this.colAvailMbxServer);
            this.gridAvailUsers.Columns.Add(this.colAvailOtherMailbox);
            this.gridAvailUsers.Columns.Add(this.colPriGroupId);
            this.gridAvailUsers.DataRowTemplate = this.dataRowTemplate1;
            this.gridAvailUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAvailUsers.FixedColumnSplitter.Visible = false;
            this.gridAvailUsers.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridAvailUsers.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridAvailUsers.GridLineColor = System.Drawing.Color.Transparent;
            this.gridAvailUsers.Location = new System.Drawing.Point(0, 0);
            this.gridAvailUsers.Name = "gridAvailUsers";
            this.gridAvailUsers.ReadOnly = true;
            this.gridAvailUsers.RowSelectorPane.Visible = false;
            this.gridAvailUsers.ShowFocusRectangle = false;
            this.gridAvailUsers.Size = new System.Drawing.Size(274, 296);
            this.gridAvailUsers.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colAvailName});
            this.gridAvailUsers.SynchronizeDetailGrids = false;
            this.gridAvailUsers.TabIndex = 0;
            this.gridAvailUsers.Trimming = System.Drawing.StringTrimming.None;
            this.gridAvailUsers.UIStyle = Xceed.UI.UIStyle.System;
            this.gridAvailUsers.WordWrap = false;
            this.gridAvailUsers.SelectedRowsChanged += new System.EventHandler(this.gridAvailUsers_SelectedRowsChanged);
            // 
            // colAvailImage
            // 
            this.colAvailImage.CanBeSorted = false;
            this.colAvailImage.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAvailImage.Title = "";
            this.colAvailImage.VisibleIndex = 0;
            this.colAvailImage.Width = 18;
            this.colAvailImage.Initialize("IMAGE", typeof(int));
            // 
            // colAvailName
            // 
            this.colAvailName.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colAvailName.VisibleIndex = 1;
            this.colAvailName.Width = 150;
            this.colAvailName.Initialize("NAME", typeof(string));
            // 
            // colAvailEmail
            // 
            this.colAvailEmail.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAvailEmail.VisibleIndex = 2;
            this.colAvailEmail.Width = 150;
            this.colAvailEmail.Initialize("EMAIL", typeof(string));
            // 
            // colAvailType
            // 
            this.colAvailType.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAvailType.Visible = false;
            this.colAvailType.VisibleIndex = 3;
            this.colAvailType.Initialize("TYPE", typeof(string));
            // 
            // colAvailPath
            // 
            this.colAvailPath.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAvailPath.Visible = false;
            this.colAvailPath.VisibleIndex = 4;
            this.colAvailPath.Initialize("PATH", typeof(string));
            // 
            // colAvailDomainName
            // 
            this.colAvailDomainName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAvailDomainName.Visible = false;
            this.colAvailDomainName.VisibleIndex = 5;
            this.colAvailDomainName.Initialize("DOMAINNAME", typeof(string));
            // 
            // colAvailManagerName
            // 
            this.colAvailManagerName.Visible = false;
            this.colAvailManagerName.VisibleIndex = 6;
            this.colAvailManagerName.Initialize("MAN_NAME", typeof(string));
            // 
            // colAvailManEmail
            // 
            this.colAvailManEmail.Visible = false;
            this.colAvailManEmail.VisibleIndex = 7;
            this.colAvailManEmail.Initialize("MAN_EMAIL", typeof(string));
            // 
            // colAvailComputer
            // 
            this.colAvailComputer.Visible = false;
            this.colAvailComputer.VisibleIndex = 8;
            this.colAvailComputer.Initialize("COMPUTER", typeof(string));
            // 
            // colAvailJunkEnable
            // 
            this.colAvailJunkEnable.Visible = false;
            this.colAvailJunkEnable.VisibleIndex = 12;
            this.colAvailJunkEnable.Initialize("JUNKENABLE", typeof(bool));
            // 
            // colAvailMbxPath
            // 
            this.colAvailMbxPath.Visible = false;
            this.colAvailMbxPath.VisibleIndex = 10;
            this.colAvailMbxPath.Initialize("MBX_PATH", typeof(string));
            // 
            // colAvailAccName
            // 
            this.colAvailAccName.Visible = false;
            this.colAvailAccName.VisibleIndex = 11;
            this.colAvailAccName.Initialize("ACC_NAME", typeof(string));
            // 
            // colAvailMbxServer
            // 
            this.colAvailMbxServer.Visible = false;
            this.colAvailMbxServer.VisibleIndex = 9;
            this.colAvailMbxServer.Initialize("MBX_SERVER", typeof(string));
            // 
            // colAvailOtherMailbox
            // 
            this.colAvailOtherMailbox.Visible = false;
            this.colAvailOtherMailbox.VisibleIndex = 13;
            this.colAvailOtherMailbox.Initialize("OTHER_MAILBOX", typeof(string));
            // 
            // colPriGroupId
            // 
            this.colPriGroupId.Visible = false;
            this.colPriGroupId.VisibleIndex = 14;
            this.colPriGroupId.Initialize("PRI_GROUP_ID", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column17);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column18);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column19);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column110);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column111);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column112);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column113);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column114);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            this.celldataRowTemplate1column11.Initialize("NAME");
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            this.celldataRowTemplate1column12.Initialize("EMAIL");
            this.celldataRowTemplate1column13.Initialize("TYPE");
            this.celldataRowTemplate1column14.Initialize("PATH");
            this.celldataRowTemplate1column15.Initialize("DOMAINNAME");
            this.celldataRowTemplate1column16.Initialize("MAN_NAME");
            this.celldataRowTemplate1column17.Initialize("MAN_EMAIL");
            this.celldataRowTemplate1column18.Initialize("COMPUTER");
            this.celldataRowTemplate1column19.Initialize("JUNKENABLE");
            this.celldataRowTemplate1column110.Initialize("MBX_PATH");
            this.celldataRowTemplate1column111.Initialize("ACC_NAME");
            this.celldataRowTemplate1column112.Initialize("MBX_SERVER");
            this.celldataRowTemplate1column113.Initialize("OTHER_MAILBOX");
            this.celldataRowTemplate1column114.Initialize("PRI_GROUP_ID");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column17);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column18);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column19);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column110);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column111);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column112);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column113);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column114);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            this.cellcolumnManagerRow1column11.Initialize("NAME");
            this.cellcolumnManagerRow1column12.Initialize("EMAIL");
            this.cellcolumnManagerRow1column13.Initialize("TYPE");
            this.cellcolumnManagerRow1column14.Initialize("PATH");
            this.cellcolumnManagerRow1column15.Initialize("DOMAINNAME");
            this.cellcolumnManagerRow1column16.Initialize("MAN_NAME");
            this.cellcolumnManagerRow1column17.Initialize("MAN_EMAIL");
            this.cellcolumnManagerRow1column18.Initialize("COMPUTER");
            this.cellcolumnManagerRow1column19.Initialize("JUNKENABLE");
            this.cellcolumnManagerRow1column110.Initialize("MBX_PATH");
            this.cellcolumnManagerRow1column111.Initialize("ACC_NAME");
            this.cellcolumnManagerRow1column112.Initialize("MBX_SERVER");
            this.cellcolumnManagerRow1column113.Initialize("OTHER_MAILBOX");
            this.cellcolumnManagerRow1column114.Initialize("PRI_GROUP_ID");
            // 
            // lblAvailUsers
            // 
            this.lblAvailUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAvailUsers.Location = new System.Drawing.Point(0, 0);
            this.lblAvailUsers.Name = "lblAvailUsers";
            this.lblAvailUsers.Size = new System.Drawing.Size(276, 16);
            this.lblAvailUsers.TabIndex = 4;
            this.lblAvailUsers.Text = "Avail users:";
            // 
            // panelComputerEx
            // 
            this.panelComputerEx.Controls.Add(this.panel6);
            this.panelComputerEx.Controls.Add(this.panel3);
            this.panelComputerEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelComputerEx.Location = new System.Drawing.Point(0, 0);
            this.panelComputerEx.Name = "panelComputerEx";
            this.panelComputerEx.Size = new System.Drawing.Size(696, 86);
            this.panelComputerEx.TabIndex = 11;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.linkCustomCredentials);
            this.panel6.Controls.Add(this.panel9);
            this.panel6.Controls.Add(this.panelDC);
            this.panel6.Controls.Add(this.radioDC);
            this.panel6.Controls.Add(this.radioDefaultDC);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(328, 82);
            this.panel6.TabIndex = 107;
            // 
            // linkCustomCredentials
            // 
            this.linkCustomCredentials.AutoSize = true;
            this.linkCustomCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkCustomCredentials.Location = new System.Drawing.Point(0, 65);
            this.linkCustomCredentials.Name = "linkCustomCredentials";
            this.linkCustomCredentials.Size = new System.Drawing.Size(151, 13);
            this.linkCustomCredentials.TabIndex = 3;
            this.linkCustomCredentials.TabStop = true;
            this.linkCustomCredentials.Text = "Use custom credentials...";
            this.linkCustomCredentials.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCustomCredentials_LinkClicked);
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 61);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(328, 4);
            this.panel9.TabIndex = 9;
            // 
            // panelDC
            // 
            this.panelDC.Controls.Add(this.txtDC);
            this.panelDC.Controls.Add(this.panel4);
            this.panelDC.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDC.Enabled = false;
            this.panelDC.Location = new System.Drawing.Point(0, 41);
            this.panelDC.Name = "panelDC";
            this.panelDC.Size = new System.Drawing.Size(328, 20);
            this.panelDC.TabIndex = 2;
            // 
            // txtDC
            // 
            this.txtDC.Controls.Add(this.btnDC);
            this.txtDC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDC.DropDownButton = null;
            this.txtDC.Location = new System.Drawing.Point(16, 0);
            this.txtDC.Name = "txtDC";
            this.txtDC.Size = new System.Drawing.Size(312, 20);
            this.txtDC.TabIndex = 3;
            this.txtDC.TextBoxArea.Name = "";
            this.txtDC.TextBoxArea.SelectOnFocus = true;
            this.txtDC.TextBoxArea.TabIndex = 0;
            this.txtDC.TextBoxArea.Validated += new System.EventHandler(this.txtDC_Validated);
            this.txtDC.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnDC
            // 
            this.btnDC.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDC.Location = new System.Drawing.Point(286, 0);
            this.btnDC.Name = "btnDC";
            this.btnDC.Size = new System.Drawing.Size(24, 18);
            this.btnDC.TabIndex = 1;
            this.btnDC.Text = "...";
            this.btnDC.Click += new System.EventHandler(this.btnDC_Click);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(16, 20);
            this.panel4.TabIndex = 2;
            // 
            // radioDC
            // 
            this.radioDC.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDC.Location = new System.Drawing.Point(0, 21);
            this.radioDC.Name = "radioDC";
            this.radioDC.Size = new System.Drawing.Size(328, 20);
            this.radioDC.TabIndex = 1;
            this.radioDC.Text = "use default domain controller";
            this.radioDC.CheckedChanged += new System.EventHandler(this.radioDC_CheckedChanged);
            // 
            // radioDefaultDC
            // 
            this.radioDefaultDC.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDefaultDC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDefaultDC.Location = new System.Drawing.Point(0, 0);
            this.radioDefaultDC.Name = "radioDefaultDC";
            this.radioDefaultDC.Size = new System.Drawing.Size(328, 21);
            this.radioDefaultDC.TabIndex = 0;
            this.radioDefaultDC.Text = "use default domain controller";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 82);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(696, 4);
            this.panel3.TabIndex = 3;
            // 
            // picConfig
            // 
            this.picConfig.Image = ((System.Drawing.Image)(resources.GetObject("picConfig.Image")));
            this.picConfig.Location = new System.Drawing.Point(224, -14);
            this.picConfig.Name = "picConfig";
            this.picConfig.Size = new System.Drawing.Size(28, 32);
            this.picConfig.TabIndex = 15;
            this.picConfig.TabStop = false;
            this.picConfig.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(179, 6);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 8;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelUserOptions99
            // 
            this.panelUserOptions99.Controls.Add(this.radioOnlyUsers);
            this.panelUserOptions99.Controls.Add(this.picCaption);
            this.panelUserOptions99.Controls.Add(this.panelQuery99);
            this.panelUserOptions99.Controls.Add(this.radioAllUsers);
            this.panelUserOptions99.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUserOptions99.Location = new System.Drawing.Point(0, 86);
            this.panelUserOptions99.Name = "panelUserOptions99";
            this.panelUserOptions99.Size = new System.Drawing.Size(696, 128);
            this.panelUserOptions99.TabIndex = 12;
            // 
            // radioOnlyUsers
            // 
            this.radioOnlyUsers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radioOnlyUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioOnlyUsers.Location = new System.Drawing.Point(0, 108);
            this.radioOnlyUsers.Name = "radioOnlyUsers";
            this.radioOnlyUsers.Size = new System.Drawing.Size(696, 20);
            this.radioOnlyUsers.TabIndex = 2;
            this.radioOnlyUsers.Text = "import selected users:";
            this.radioOnlyUsers.CheckedChanged += new System.EventHandler(this.radioOnlyUsers_CheckedChanged);
            // 
            // panelQuery99
            // 
            this.panelQuery99.Controls.Add(this.picConfig);
            this.panelQuery99.Controls.Add(this.panelSearchRoot);
            this.panelQuery99.Controls.Add(this.chkSearchRoot);
            this.panelQuery99.Controls.Add(this.panel99);
            this.panelQuery99.Controls.Add(this.panelQueryFilter);
            this.panelQuery99.Controls.Add(this.chkQuery);
            this.panelQuery99.Controls.Add(this.panelQueryLeft);
            this.panelQuery99.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQuery99.Enabled = false;
            this.panelQuery99.Location = new System.Drawing.Point(0, 20);
            this.panelQuery99.Name = "panelQuery99";
            this.panelQuery99.Size = new System.Drawing.Size(696, 108);
            this.panelQuery99.TabIndex = 3;
            // 
            // panelSearchRoot
            // 
            this.panelSearchRoot.Controls.Add(this.txtSearchRoot);
            this.panelSearchRoot.Controls.Add(this.panel7);
            this.panelSearchRoot.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearchRoot.Enabled = false;
            this.panelSearchRoot.Location = new System.Drawing.Point(16, 64);
            this.panelSearchRoot.Name = "panelSearchRoot";
            this.panelSearchRoot.Size = new System.Drawing.Size(680, 20);
            this.panelSearchRoot.TabIndex = 9;
            // 
            // txtSearchRoot
            // 
            this.txtSearchRoot.Controls.Add(this.btnSearchRoot);
            this.txtSearchRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearchRoot.DropDownButton = null;
            this.txtSearchRoot.Location = new System.Drawing.Point(16, 0);
            this.txtSearchRoot.Name = "txtSearchRoot";
            this.txtSearchRoot.Size = new System.Drawing.Size(664, 20);
            this.txtSearchRoot.TabIndex = 4;
            this.txtSearchRoot.TextBoxArea.Name = "";
            this.txtSearchRoot.TextBoxArea.SelectOnFocus = true;
            this.txtSearchRoot.TextBoxArea.TabIndex = 0;
            this.txtSearchRoot.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnSearchRoot
            // 
            this.btnSearchRoot.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearchRoot.Location = new System.Drawing.Point(638, 0);
            this.btnSearchRoot.Name = "btnSearchRoot";
            this.btnSearchRoot.Size = new System.Drawing.Size(24, 18);
            this.btnSearchRoot.TabIndex = 1;
            this.btnSearchRoot.Text = "...";
            this.btnSearchRoot.Click += new System.EventHandler(this.btnSearchRoot_Click);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(16, 20);
            this.panel7.TabIndex = 3;
            // 
            // chkSearchRoot
            // 
            this.chkSearchRoot.Checked = false;
            this.chkSearchRoot.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSearchRoot.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSearchRoot.Location = new System.Drawing.Point(16, 44);
            this.chkSearchRoot.Name = "chkSearchRoot";
            this.chkSearchRoot.Size = new System.Drawing.Size(680, 20);
            this.chkSearchRoot.TabIndex = 11;
            this.chkSearchRoot.Text = "search root";
            this.chkSearchRoot.UIStyle = Xceed.UI.UIStyle.System;
            this.chkSearchRoot.CheckedChanged += new System.EventHandler(this.chkSearchRoot_CheckedChanged);
            // 
            // panel99
            // 
            this.panel99.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel99.Location = new System.Drawing.Point(16, 40);
            this.panel99.Name = "panel99";
            this.panel99.Size = new System.Drawing.Size(680, 4);
            this.panel99.TabIndex = 6;
            // 
            // panelQueryFilter
            // 
            this.panelQueryFilter.Controls.Add(this.txtQueryFilter);
            this.panelQueryFilter.Controls.Add(this.panel2);
            this.panelQueryFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelQueryFilter.Enabled = false;
            this.panelQueryFilter.Location = new System.Drawing.Point(16, 20);
            this.panelQueryFilter.Name = "panelQueryFilter";
            this.panelQueryFilter.Size = new System.Drawing.Size(680, 20);
            this.panelQueryFilter.TabIndex = 8;
            // 
            // txtQueryFilter
            // 
            this.txtQueryFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQueryFilter.DropDownButton = null;
            this.txtQueryFilter.Location = new System.Drawing.Point(16, 0);
            this.txtQueryFilter.Name = "txtQueryFilter";
            this.txtQueryFilter.Size = new System.Drawing.Size(664, 20);
            this.txtQueryFilter.TabIndex = 4;
            this.txtQueryFilter.TextBoxArea.Name = "";
            this.txtQueryFilter.TextBoxArea.SelectOnFocus = true;
            this.txtQueryFilter.TextBoxArea.TabIndex = 0;
            this.txtQueryFilter.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(16, 20);
            this.panel2.TabIndex = 3;
            // 
            // chkQuery
            // 
            this.chkQuery.Checked = false;
            this.chkQuery.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkQuery.Location = new System.Drawing.Point(16, 0);
            this.chkQuery.Name = "chkQuery";
            this.chkQuery.Size = new System.Drawing.Size(680, 20);
            this.chkQuery.TabIndex = 10;
            this.chkQuery.Text = "query";
            this.chkQuery.UIStyle = Xceed.UI.UIStyle.System;
            this.chkQuery.CheckedChanged += new System.EventHandler(this.chkQuery_CheckedChanged);
            // 
            // panelQueryLeft
            // 
            this.panelQueryLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelQueryLeft.Location = new System.Drawing.Point(0, 0);
            this.panelQueryLeft.Name = "panelQueryLeft";
            this.panelQueryLeft.Size = new System.Drawing.Size(16, 108);
            this.panelQueryLeft.TabIndex = 3;
            // 
            // radioAllUsers
            // 
            this.radioAllUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioAllUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioAllUsers.Location = new System.Drawing.Point(0, 0);
            this.radioAllUsers.Name = "radioAllUsers";
            this.radioAllUsers.Size = new System.Drawing.Size(696, 20);
            this.radioAllUsers.TabIndex = 1;
            this.radioAllUsers.Text = "import all users in ad";
            this.radioAllUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkResolveGroups);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(696, 20);
            this.panel1.TabIndex = 13;
            // 
            // chkResolveGroups
            // 
            this.chkResolveGroups.Checked = true;
            this.chkResolveGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResolveGroups.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkResolveGroups.Location = new System.Drawing.Point(2, 0);
            this.chkResolveGroups.Name = "chkResolveGroups";
            this.chkResolveGroups.Size = new System.Drawing.Size(326, 20);
            this.chkResolveGroups.TabIndex = 0;
            this.chkResolveGroups.Text = "resolve groups";
            this.chkResolveGroups.UIStyle = Xceed.UI.UIStyle.System;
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
            // textEditor5
            // 
            this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
            this.textEditor5.TemplateControl.DropDownButton = null;
            this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor5.TemplateControl.Name = "";
            this.textEditor5.TemplateControl.TabIndex = 0;
            this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor6
            // 
            this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
            this.textEditor6.TemplateControl.DropDownButton = null;
            this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor6.TemplateControl.Name = "";
            this.textEditor6.TemplateControl.TabIndex = 0;
            this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor7
            // 
            this.textEditor7.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor7.TemplateControl.Controls.Add(this.textEditor7.TemplateControl.TextBoxArea);
            this.textEditor7.TemplateControl.DropDownButton = null;
            this.textEditor7.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor7.TemplateControl.Name = "";
            this.textEditor7.TemplateControl.TabIndex = 0;
            this.textEditor7.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor8
            // 
            this.textEditor8.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor8.TemplateControl.Controls.Add(this.textEditor8.TemplateControl.TextBoxArea);
            this.textEditor8.TemplateControl.DropDownButton = null;
            this.textEditor8.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor8.TemplateControl.Name = "";
            this.textEditor8.TemplateControl.TabIndex = 0;
            this.textEditor8.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor1
            // 
            this.checkBoxEditor1.TemplateControl.Checked = false;
            this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor1.TemplateControl.Name = "";
            this.checkBoxEditor1.TemplateControl.TabIndex = 0;
            // 
            // textEditor9
            // 
            this.textEditor9.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor9.TemplateControl.Controls.Add(this.textEditor9.TemplateControl.TextBoxArea);
            this.textEditor9.TemplateControl.DropDownButton = null;
            this.textEditor9.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor9.TemplateControl.Name = "";
            this.textEditor9.TemplateControl.TabIndex = 0;
            this.textEditor9.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor10
            // 
            this.textEditor10.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor10.TemplateControl.Controls.Add(this.textEditor10.TemplateControl.TextBoxArea);
            this.textEditor10.TemplateControl.DropDownButton = null;
            this.textEditor10.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor10.TemplateControl.Name = "";
            this.textEditor10.TemplateControl.TabIndex = 0;
            this.textEditor10.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor11
            // 
            this.textEditor11.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor11.TemplateControl.Controls.Add(this.textEditor11.TemplateControl.TextBoxArea);
            this.textEditor11.TemplateControl.DropDownButton = null;
            this.textEditor11.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor11.TemplateControl.Name = "";
            this.textEditor11.TemplateControl.TabIndex = 0;
            this.textEditor11.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor12
            // 
            this.textEditor12.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor12.TemplateControl.Controls.Add(this.textEditor12.TemplateControl.TextBoxArea);
            this.textEditor12.TemplateControl.DropDownButton = null;
            this.textEditor12.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor12.TemplateControl.Name = "";
            this.textEditor12.TemplateControl.TabIndex = 0;
            this.textEditor12.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // textEditor13
            // 
            this.textEditor13.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor13.TemplateControl.Controls.Add(this.textEditor13.TemplateControl.TextBoxArea);
            this.textEditor13.TemplateControl.DropDownButton = null;
            this.textEditor13.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor13.TemplateControl.Name = "";
            this.textEditor13.TemplateControl.TabIndex = 0;
            this.textEditor13.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor14
            // 
            this.textEditor14.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor14.TemplateControl.Controls.Add(this.textEditor14.TemplateControl.TextBoxArea);
            this.textEditor14.TemplateControl.DropDownButton = null;
            this.textEditor14.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor14.TemplateControl.Name = "";
            this.textEditor14.TemplateControl.TabIndex = 0;
            this.textEditor14.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor15
            // 
            this.textEditor15.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor15.TemplateControl.Controls.Add(this.textEditor15.TemplateControl.TextBoxArea);
            this.textEditor15.TemplateControl.DropDownButton = null;
            this.textEditor15.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor15.TemplateControl.Name = "";
            this.textEditor15.TemplateControl.TabIndex = 0;
            this.textEditor15.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor16
            // 
            this.textEditor16.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor16.TemplateControl.Controls.Add(this.textEditor16.TemplateControl.TextBoxArea);
            this.textEditor16.TemplateControl.DropDownButton = null;
            this.textEditor16.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor16.TemplateControl.Name = "";
            this.textEditor16.TemplateControl.TabIndex = 0;
            this.textEditor16.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor17
            // 
            this.textEditor17.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor17.TemplateControl.Controls.Add(this.textEditor17.TemplateControl.TextBoxArea);
            this.textEditor17.TemplateControl.DropDownButton = null;
            this.textEditor17.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor17.TemplateControl.Name = "";
            this.textEditor17.TemplateControl.TabIndex = 0;
            this.textEditor17.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor18
            // 
            this.textEditor18.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor18.TemplateControl.Controls.Add(this.textEditor18.TemplateControl.TextBoxArea);
            this.textEditor18.TemplateControl.DropDownButton = null;
            this.textEditor18.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor18.TemplateControl.Name = "";
            this.textEditor18.TemplateControl.TabIndex = 0;
            this.textEditor18.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor19
            // 
            this.textEditor19.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor19.TemplateControl.Controls.Add(this.textEditor19.TemplateControl.TextBoxArea);
            this.textEditor19.TemplateControl.DropDownButton = null;
            this.textEditor19.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor19.TemplateControl.Name = "";
            this.textEditor19.TemplateControl.TabIndex = 0;
            this.textEditor19.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor20
            // 
            this.textEditor20.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor20.TemplateControl.Controls.Add(this.textEditor20.TemplateControl.TextBoxArea);
            this.textEditor20.TemplateControl.DropDownButton = null;
            this.textEditor20.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor20.TemplateControl.Name = "";
            this.textEditor20.TemplateControl.TabIndex = 0;
            this.textEditor20.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor2
            // 
            this.checkBoxEditor2.TemplateControl.Checked = false;
            this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor2.TemplateControl.Name = "";
            this.checkBoxEditor2.TemplateControl.TabIndex = 0;
            // 
            // textEditor21
            // 
            this.textEditor21.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor21.TemplateControl.Controls.Add(this.textEditor21.TemplateControl.TextBoxArea);
            this.textEditor21.TemplateControl.DropDownButton = null;
            this.textEditor21.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor21.TemplateControl.Name = "";
            this.textEditor21.TemplateControl.TabIndex = 0;
            this.textEditor21.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor22
            // 
            this.textEditor22.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor22.TemplateControl.Controls.Add(this.textEditor22.TemplateControl.TextBoxArea);
            this.textEditor22.TemplateControl.DropDownButton = null;
            this.textEditor22.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor22.TemplateControl.Name = "";
            this.textEditor22.TemplateControl.TabIndex = 0;
            this.textEditor22.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor23
            // 
            this.textEditor23.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor23.TemplateControl.Controls.Add(this.textEditor23.TemplateControl.TextBoxArea);
            this.textEditor23.TemplateControl.DropDownButton = null;
            this.textEditor23.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor23.TemplateControl.Name = "";
            this.textEditor23.TemplateControl.TabIndex = 0;
            this.textEditor23.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor24
            // 
            this.textEditor24.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor24.TemplateControl.Controls.Add(this.textEditor24.TemplateControl.TextBoxArea);
            this.textEditor24.TemplateControl.DropDownButton = null;
            this.textEditor24.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor24.TemplateControl.Name = "";
            this.textEditor24.TemplateControl.TabIndex = 0;
            this.textEditor24.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            this.imagelistItems.Images.SetKeyName(3, "");
            this.imagelistItems.Images.SetKeyName(4, "");
            this.imagelistItems.Images.SetKeyName(5, "");
            this.imagelistItems.Images.SetKeyName(6, "");
            this.imagelistItems.Images.SetKeyName(7, "");
            this.imagelistItems.Images.SetKeyName(8, "");
            this.imagelistItems.Images.SetKeyName(9, "");
            this.imagelistItems.Images.SetKeyName(10, "");
            // 
            // ucImportStep2_AD
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelUsers);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelTree);
            this.Controls.Add(this.panelUserOptions99);
            this.Controls.Add(this.panelComputerEx);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucImportStep2_AD";
            this.Size = new System.Drawing.Size(696, 548);
            this.Resize += new System.EventHandler(this.ucImportStep2_AD_Resize);
            this.panelTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
            this.panelUsers.ResumeLayout(false);
            this.panelSelUsers.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelAvailUsers.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelComputerEx.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panelDC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDC)).EndInit();
            this.txtDC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelUserOptions99.ResumeLayout(false);
            this.panelQuery99.ResumeLayout(false);
            this.panelSearchRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchRoot)).EndInit();
            this.txtSearchRoot.ResumeLayout(false);
            this.panelQueryFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtQueryFilter)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor10.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor11.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor12.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor13.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor14.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor15.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor16.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor17.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor18.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor19.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor20.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor21.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor22.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor23.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor24.TemplateControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Fills the wizard header outputs and then restores the radios from ItemDataList.Object,
        /// which is cast to IUserSelection here and so must already hold one.
        /// </summary>
        public override void Init(
            out string Title,
            out string TitleDesc,
            out string InformationText,
            out System.Drawing.Image WizardImage,
            out System.Drawing.Image PropertiesImage,
            out int StepIndex,
            out int StepCount,
            out bool EnableBack,
            out bool EnableNext)
        {
            // The config wizard shows no step counter. StepIndex -1 and StepCount 0 tell the base
            // wizard to hide it.
            if (ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
            {
                StepIndex = -1;
                StepCount = 0; // do not show step information for config wizard
                WizardImage = this.picConfig.Image;
            }
            else
            {
                // Outside the config wizard this step is reported as step 2 of 2.
                StepIndex = 2;
                StepCount = 2;
                WizardImage = this.picCaption.Image;
            }
            Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_TITLEDESC");
            InformationText = "";
            // The properties image is the caption picture in both branches. Only WizardImage
            // depends on the mode.
            PropertiesImage = this.picCaption.Image;

            EnableBack = false;
            EnableNext = true;

            // Every out parameter is assigned before this try. Init therefore returns a complete
            // header even when restoring the radios throws and the dialog is shown.
            try
            {
                // An empty stored server selects the default domain controller. Otherwise the
                // stored name is used and its radio is checked.
                if (string.IsNullOrEmpty(((IUserSelection)ItemDataList.Object).Server))
                    radioDefaultDC.Checked = true;
                else
                {
                    // Checking this radio enables panelDC through its handler before txtDC gets
                    // its text. Any refill the handler considers at that point sees an empty box
                    // and is not started.
                    radioDC.Checked = true;
                    // The stored server name is shown in the box. It is not copied to txtDC.Tag,
                    // so the first Validated event on this box queries the directory.
                    txtDC.Text = ((IUserSelection)ItemDataList.Object).Server;
                }

                // Setting the radio triggers its CheckedChanged handler. In "selected" mode this
                // reads the directory tree right away.
                if (((IUserSelection)ItemDataList.Object).Type == UserSelectionTypeEnum.All)
                    radioAllUsers.Checked = true;
                else
                    radioOnlyUsers.Checked = true;
            }
            catch (Exception e)
            {
                var c_frm = new frmException(e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns false at the first failing check, and true once every check passes. ShowMessages
        /// silences the input and license messages, but the read-failure message and the exception
        /// dialog are shown regardless.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Every check that needs input comes before the directory search, so missing input
                // fails fast without contacting the server.
                if (radioDC.Checked && string.IsNullOrEmpty(txtDC.Text))
                {
                    if (ShowMessages)
                        MessageBox.Show(
                            this.FindForm(),
                            ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOSERVERSPECIFIED"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return false;
                }

                // These two checks do not look at the mode. A filter or search-root box left
                // checked and empty from "all" mode still blocks validation after switching to
                // "selected".
                if (chkQuery.Checked && string.IsNullOrEmpty(txtQueryFilter.Text))
                {
                    if (ShowMessages)
                        MessageBox.Show(
                            this.FindForm(),
                            ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOSEARCHFILTERSPECIFIED"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return false;
                }

                if (chkSearchRoot.Checked && string.IsNullOrEmpty(txtSearchRoot.Text))
                {
                    if (ShowMessages)
                        MessageBox.Show(
                            this.FindForm(),
                            ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOSEARCHROOTSPECIFIED"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return false;
                }

                // In "selected" mode at least one entry must have been moved to the right-hand
                // grid.
                if (radioOnlyUsers.Checked && gridSelUsers.DataRows.Count == 0)
                {
                    if (ShowMessages)
                        MessageBox.Show(
                            this.FindForm(),
                            ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOUSERSELECTED"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return false;
                }

                // ItemDataList.Object is replaced before the "all" search, because the search
                // root, filter and scope are read back from this new selection. PathType is
                // carried over from the previous selection object.
                ItemDataList.Object = new TableUserSelection.UserSelection(
                    Installation,
                    -1, radioAllUsers.Checked ? UserSelectionTypeEnum.All : UserSelectionTypeEnum.Filter,
                    UserSelectionScopeEnum.Subtree,
                    Guid.NewGuid(),
                    radioDefaultDC.Checked ? null : txtDC.Text,
                    ((IUserSelection)ItemDataList.Object).PathType,
                    chkSearchRoot.Checked ? txtSearchRoot.Text : null,
                    chkQuery.Checked ? txtQueryFilter.Text : "(&(|(objectClass=user)(objectClass=publicFolder)(objectClass=contact)(objectClass=group)(objectClass=msExchDynamicDistributionList))(mail=*)(|(!userAccountControl:1.2.840.113556.1.4.803:=2)(msExchRecipientTypeDetails=2)))", // AD Filter
                    (ILdapCredentials)linkCustomCredentials.Tag,
                    true,
                    new UserModification(Installation.User),
                    new UserModification(Installation.User)
                    );

                // Read after the replacement, so the root, filter, scope and credentials below
                // come from the values just entered, not from the stored selection.
                var c_UserSelection = ((IUserSelection)ItemDataList.Object);

                // In "selected" mode the user already moved the rows, so no search runs and
                // validation goes straight to the duplicate and license checks.
                if (radioAllUsers.Checked)
                {
                    // import all users in AD
                    using (var c_frm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_PROGRESS_READINGUSERS"), true))
                    {
                        // Both grids are put in batch mode so that the thousands of rows a subtree
                        // search may add repaint only once.
                        gridAvailUsers.BeginInit();
                        gridSelUsers.BeginInit();

                        try
                        {
                            // A nonzero PageSize makes the searcher run a paged search, so result
                            // sets larger than the server's per-query limit are still returned in
                            // full. The scope is the Subtree fixed in the constructor above.
                            using (var c_dirSearcher = new DirectorySearcher
                            {
                                SearchRoot = c_UserSelection.GetDirectoryEntry(),
                                Filter = c_UserSelection.Filter,
                                PageSize = 100000,
                                SearchScope = (SearchScope)c_UserSelection.Scope
                            })
                            {
                                // Only these attributes come back with each result. Hidden flag,
                                // object class and names are read from the bound entry below.
                                c_dirSearcher.PropertiesToLoad.Add("objectClass");
                                c_dirSearcher.PropertiesToLoad.Add("displayName");
                                c_dirSearcher.PropertiesToLoad.Add("mail");
                                c_dirSearcher.PropertiesToLoad.Add("distinguishedName");

                                using (SearchResultCollection c_results = c_dirSearcher.FindAll())
                                {
                                    // Progress uses the raw result count. Entries skipped below
                                    // still count toward the total, so the bar may not reach the
                                    // end.
                                    c_frm.ShowStatus(c_results.Count, false);

                                    // Both system parameters default to false. Hidden entries and
                                    // contacts are then left out of an "all" import unless an
                                    // administrator turns them on.
                                    var c_IncludeHidden = Installation.GetSystemParameter("SYS_SYNC_AD_INCLUDE_HIDDEN", false);
                                    var c_IncludeContacts = Installation.GetSystemParameter("SYS_SYNC_AD_INCLUDE_CONTACTS", false);

                                    foreach (SearchResult c_result in c_results)
                                    {
                                        try
                                        {
                                            using (var c_Entry = c_result.GetDirectoryEntry())
                                            {
                                                // The bound entry is checked for mail and
                                                // distinguishedName again, because a result may
                                                // match the filter but fail to bind with those
                                                // attributes.
                                                if (c_Entry.Properties.Contains("mail") && c_Entry.Properties.Contains("distinguishedName"))
                                                {
                                                    // The licensed-user object is built from the result
                                                    // path with the selection's credentials. Its Name
                                                    // and Type decide whether the row is kept and which
                                                    // icon it gets.
                                                    var c_LicensedUser = new TableLicensedUser.LicensedUser(
                                                        Installation.User,
                                                        Installation,
                                                        Folder,
                                                        ((IUserSelection)ItemDataList.Object).PathType,
                                                        new LdapObject(c_result.Path, c_UserSelection.Credentials)
                                                    );

                                                    // Entries for which no name can be derived are
                                                    // skipped, not imported with a blank name.
                                                    if (string.IsNullOrEmpty(c_LicensedUser.Name))
                                                        continue;

                                                    // The hidden flag is cast straight to bool. A value
                                                    // of another type throws, and the per-entry catch
                                                    // below logs it and skips that entry.
                                                    if (!c_IncludeHidden && c_Entry.Properties.Contains("msExchHideFromAddressLists") && (bool)c_Entry.Properties["msExchHideFromAddressLists"][0])
                                                        continue;

                                                    if (!c_IncludeContacts && ActiveDirectoryAccess.GetObjectClass(c_Entry).Equals("contact"))
                                                        continue;

                                                    // AddNew opens a row that only becomes part of the
                                                    // grid at EndEdit, so all cells and the Tag are
                                                    // filled in between.
                                                    var c_Row = gridSelUsers.DataRows.AddNew();

                                                    c_Row.Cells["IMAGE"].Value = (int)c_LicensedUser.Type;
                                                    // In this mode the visible name comes from the
                                                    // directory helper, not from the licensed user's
                                                    // Name. The pre-Windows 2000 group-name parameter
                                                    // used in FillADUserList is not applied here.
                                                    c_Row.Cells["NAME"].Value = ActiveDirectoryAccess.GetObjectName(c_Entry);
                                                    c_Row.Cells["EMAIL"].Value = c_Entry.Properties.Contains("mail") ? (string)c_Entry.Properties["mail"][0] : null;

                                                    c_Row.Tag = c_LicensedUser;

                                                    c_Row.EndEdit();

                                                    // The detail message shows the number of accepted
                                                    // rows, while the bar steps once per accepted row
                                                    // against the raw result total.
                                                    c_frm.UpdateDetailMessage(ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_PROGRESS_FOUNDUSERS", gridSelUsers.DataRows.Count.ToString()));
                                                    c_frm.StepStatus();

                                                    // Cancel is checked only after a row is added, so
                                                    // skipped entries do not respond to it until the
                                                    // next accepted entry.
                                                    if (c_frm.Cancel)
                                                        break;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure on one entry is logged and the loop moves
                                            // on. A single unreadable object does not stop the
                                            // whole import.
                                            Installation.AlbeNixComputer.Log.Error(string.Format("Failed to read AD entry '{0}'.", c_result.Path), ex);
                                        }
                                    }
                                }
                                // Reading finished but nothing passed the checks. The step fails
                                // with an informational message instead of going on with an empty
                                // list.
                                if (gridSelUsers.DataRows.Count == 0)
                                {
                                    // The progress window is hidden first so that the message box
                                    // is not shown beneath it.
                                    c_frm.Hide();
                                    if (ShowMessages)
                                        MessageBox.Show(
                                            this.FindForm(),
                                            ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOUSERFOUND"),
                                            ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                                    // The return leaves through the finally below. The grid is
                                    // empty there, so its EndInit still runs.
                                    return false;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // This message ignores ShowMessages, so a failed directory read is
                            // always reported.
                            c_frm.Hide();
                            MessageBox.Show(
                                FindForm(),
                                ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_ERROR_FAILEDTOREADUSERS", e.Message),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            // Rows read before the failure are dropped. The finally block then
                            // finds an empty grid and closes its batch update.
                            if (radioAllUsers.Checked)
                                gridSelUsers.DataRows.Clear();
                            return false;
                        }
                        finally
                        {
                            gridAvailUsers.EndInit();
                            // Widening by one pixel after EndInit makes the grid lay out and
                            // repaint its rows.
                            gridAvailUsers.Width += 1;
                            // gridSelUsers is closed here only when it is empty. When rows were
                            // read it is left in BeginInit, and the validation block below begins
                            // and ends it again.
                            if (gridSelUsers.DataRows.Count == 0)
                            {
                                gridSelUsers.EndInit();
                                gridSelUsers.Width += 1;
                            }
                        }
                    }
                }

                // Runs in both modes. In "selected" mode these are the hand-picked rows, and in
                // "all" mode the rows the search just added.
                if (gridSelUsers.DataRows.Count > 0)
                {
                    // validate users
                    using (var c_frm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_VALIDATING"), gridSelUsers.DataRows.Count, false))
                    {
                        // Duplicates are collected first and removed after the loop. Removing rows
                        // while enumerating DataRows would change the collection under the
                        // foreach.
                        var c_DuplicatedUserRows = new System.Collections.Generic.List<DataRow>();

                        using (var c_Table = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            foreach (DataRow dataRow in gridSelUsers.DataRows)
                            {
                                // The Tag set when the row was created or moved. A row without it
                                // would fail this cast and end in the outer exception dialog.
                                var c_LicensedUser = (ILicensedUser)dataRow.Tag;

                                // check if exists in database
                                if (c_Table.GetLicensedUserByGuid(c_LicensedUser.Guid) != null || (!string.IsNullOrEmpty(c_LicensedUser.EmailAddress) && c_Table.GetLicensedUserByEmail(c_LicensedUser.EmailAddress) != null))
                                {
                                    c_DuplicatedUserRows.Add(dataRow);
                                }

                                // The bar was sized to the row count, so it steps once per row
                                // whether or not the row is a duplicate.
                                c_frm.StepStatus();
                            }

                            if (c_DuplicatedUserRows.Count > 0)
                            {
                                c_frm.Hide();
                                using (var c_frmDialog = new frmDuplicatedUsers())
                                {
                                    // Only the duplicate rows are listed for the user to confirm.
                                    c_frmDialog.FillUserList(XceedUtils.GetAllRowsColumn(c_DuplicatedUserRows, null, false));
                                    // Cancelling the duplicates dialog aborts validation.
                                    // Confirming it removes the duplicate rows and goes on with
                                    // the rest.
                                    if (c_frmDialog.ShowDialog(FindForm()) != DialogResult.OK)
                                    {
                                        // In "all" mode the selected grid is filled by this method
                                        // itself. It is cleared on every failure path so the next
                                        // attempt does not add the same entries twice.
                                        if (radioAllUsers.Checked)
                                            gridSelUsers.DataRows.Clear();
                                        return false;
                                    }
                                }
                                // The progress window comes back for the remaining checks after
                                // the dialog closes.
                                c_frm.Show();
                            }

                            // remove duplicated rows from import list
                            gridSelUsers.BeginInit();
                            // Runs only after the dialog was confirmed, or with an empty list when
                            // there were no duplicates, in which case nothing is removed.
                            foreach (DataRow c_Row in c_DuplicatedUserRows)
                                c_Row.Remove();
                            gridSelUsers.EndInit();

                            // Checked after duplicate removal, so an invalid license fails even
                            // when every row was new.
                            if (!Installation.License.IsValid)
                            {
                                c_frm.Hide();
                                if (ShowMessages)
                                    MessageBox.Show(
                                        this.FindForm(),
                                        ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_NOVALIDLICENSEFOUND"),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                if (radioAllUsers.Checked)
                                    gridSelUsers.DataRows.Clear();
                                return false;
                            }

                            // Existing users are counted from the database, and the selected rows
                            // are counted after duplicates were removed, so re-imported entries do
                            // not use up the limit.
                            int c_NoOfExistedUsers = c_Table.LicensedUserCount;
                            // A UserCount of -1 means the license has no user limit. Otherwise,
                            // existing users plus the remaining selected rows must not go over it.
                            // For example, a limit of 50 with 45 existing users allows at most 5
                            // new rows.
                            if (Installation.License.UserCount != -1 && Installation.License.UserCount < c_NoOfExistedUsers + XceedUtils.GetAllRowsColumn(gridSelUsers.DataRows, null, false).Count)
                            {
                                c_frm.Hide();
                                if (ShowMessages)
                                    MessageBox.Show(
                                        this.FindForm(),
                                        ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_TOOMANYUSERS", gridSelUsers.DataRows.Count.ToString(), Convert.ToString(Installation.License.UserCount - c_NoOfExistedUsers)),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                if (radioAllUsers.Checked)
                                    gridSelUsers.DataRows.Clear();
                                return false;
                            }
                        }
                    }

                    // Reached when every selected row was a duplicate. For example, three rows
                    // that all already exist leave zero rows, and validation fails.
                    if (gridSelUsers.DataRows.Count == 0)
                    {
                        if (ShowMessages)
                            MessageBox.Show(
                                this.FindForm(),
                                ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOUSERSELECTED"),
                                ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        if (radioAllUsers.Checked)
                            gridSelUsers.DataRows.Clear();
                        return false;
                    }
                }
            }
            catch (Exception c_e)
            {
                // Any unexpected exception is shown, partial "all" rows are dropped, and the step
                // stays open.
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
                if (radioAllUsers.Checked)
                    gridSelUsers.DataRows.Clear();
                return false;
            }

            // Exceptions caught by the outer handler are shown and then fail validation, so the
            // wizard does not go on.
            return true;
        }

        /// <summary>
        /// Saves every remaining selected row, its SMTP proxy addresses and, if chosen, its
        /// non-mail-enabled groups. In "all" mode it then stores the selection. The progress bar
        /// steps exactly once per row on each path: skipped, failed or added.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // GetNextStep persists the data. Each save failure is logged and skipped, so a
                // partial import is possible without an error being shown.
                using (var c_frm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), gridSelUsers.DataRows.Count, false))
                {
                    using (var c_Table = new TableLicensedUser(Installation, Computer.Pipes.Configuration))
                    {
                        // The proxy table is built on the licensed-user table, and both are
                        // disposed only after every row has been handled.
                        using (var c_ProxyTable = new TableLicensedUserProxy(c_Table))
                        {
                            // Each item is handled as an ILicensedUser, the same objects
                            // ValidateData checked through the row tags.
                            foreach (ILicensedUser c_LicensedUser in XceedUtils.GetAllRowsColumn(gridSelUsers.DataRows, null, false))
                            {
                                // Holds the owner for the proxy addresses added next. It is set
                                // first to each new group, and later to the user itself once the
                                // user is added.
                                ILicensedUser c_GroupLicensedUser = null;


                                // Group resolution happens before the existence check on the user.
                                // Memberships are then recorded even for users that are skipped as
                                // already present.
                                if (chkResolveGroups.Checked)
                                {
                                    // resolve non mail-enabled AD groups
                                    try
                                    {
                                        // The entry is bound again through the user's stored path,
                                        // separately from the entry bound later for the user's own
                                        // proxies.
                                        using (var c_Entry = c_LicensedUser.GetDirectoryEntry())
                                        {
                                            // Loads only these attributes into the cache, because
                                            // memberOf and proxyAddresses may not be in the
                                            // entry's default property set.
                                            c_Entry.RefreshCache(new string[] { "memberOf", "primaryGroupID", "proxyAddresses" });

                                            // Users without memberOf have no groups to resolve,
                                            // and the code moves on to the user's own existence
                                            // check.
                                            if (c_Entry.Properties.Contains("memberOf"))
                                            {
                                                foreach (string c_Group in c_Entry.Properties["memberOf"])
                                                {
                                                    // The group entry is built from the user's LDAP
                                                    // object and the group name as listed in memberOf.
                                                    using (var c_GroupEntry = new LdapObject(c_LicensedUser.GetLdapObject(), c_Group).GetDirectoryEntry())
                                                    {
                                                        // check if non mail-enabled group
                                                        if (!c_GroupEntry.Properties.Contains("mail") && c_GroupEntry.Properties.Contains("objectClass") && c_GroupEntry.Properties.Contains("distinguishedName"))
                                                        {
                                                            // A group needs a displayName or cn to be named.
                                                            // Groups with neither are skipped silently.
                                                            if (c_GroupEntry.Properties.Contains("displayName") || c_GroupEntry.Properties.Contains("cn"))
                                                            {
                                                                // Only groups without mail reach this point.
                                                                // Mail-enabled groups are imported as ordinary rows,
                                                                // not through membership.
                                                                Installation.AlbeNixComputer.Log.DebugFormat("Got non mail-enabled group '{0}' ({1})", ActiveDirectoryAccess.GetObjectName(c_GroupEntry), c_GroupEntry.Guid);

                                                                // check if exists in database
                                                                if (c_Table.GetLicensedUserByGuid(c_GroupEntry.Guid) != null)
                                                                {
                                                                    Installation.AlbeNixComputer.Log.DebugFormat("Group already exist, skipping...");
                                                                    // A group that already exists is skipped, together
                                                                    // with its proxy addresses. The loop goes on to the
                                                                    // next membership.
                                                                    continue;
                                                                }
                                                                
                                                                // still add the group with group type, but not to selected users table
                                                                try
                                                                {
                                                                    // The group is saved as a record of its own with
                                                                    // type Group and no email or account name. It is not
                                                                    // added to the selected grid, so it does not count
                                                                    // toward the license check.
                                                                    c_GroupLicensedUser = c_Table.AddLicensedUser(
                                                                        Installation.User,
                                                                        Folder,
                                                                        UserTypeEnum.Group,
                                                                        ActiveDirectoryAccess.GetObjectName(c_GroupEntry),
                                                                        c_GroupEntry.Guid,
                                                                        null,
                                                                        null,
                                                                        UserPathTypeEnum.Path,
                                                                        c_LicensedUser.Credentials,
                                                                        c_GroupEntry.Path,
                                                                        UserOptionsEnum.None);	
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // A group that fails to save is skipped together
                                                                    // with its proxies. The user and the other groups
                                                                    // still go ahead.
                                                                    Installation.AlbeNixComputer.Log.Error("Failed to add group", ex);
                                                                    continue;
                                                                }
																// A group whose add threw is skipped above, so the
																// proxy loop below uses the group just added.
																Installation.AlbeNixComputer.Log.DebugFormat("Group added.");
                                                                // get proxy addresses
                                                                try
                                                                {
                                                                    // The same SMTP extraction as for users follows, but
                                                                    // owned by the group record just added.
                                                                    if (c_GroupEntry.Properties.Contains("proxyAddresses"))
                                                                    {
                                                                        for (int i = 0; i < c_GroupEntry.Properties["proxyAddresses"].Count; i++)
                                                                        {
                                                                            // add only smtp proxies
                                                                            var c_Address = c_GroupEntry.Properties["proxyAddresses"][i].ToString().ToLower();
                                                                            // The whole value is lowercased before the prefix
                                                                            // test, so "SMTP:" and "smtp:" entries both match,
                                                                            // and the stored address is lowercase. For example,
                                                                            // SMTP:X@Y becomes x@y.
                                                                            if (c_Address.StartsWith("smtp:"))
                                                                            {
                                                                                // Keeps everything after the first colon. An entry
                                                                                // of just "smtp:" yields an empty string and is
                                                                                // dropped below.
                                                                                c_Address = c_Address.Substring(c_Address.IndexOf(":") + 1);

                                                                                if (!string.IsNullOrEmpty(c_Address))
                                                                                {
                                                                                    Installation.AlbeNixComputer.Log.DebugFormat("Got proxy address '{0}'", c_Address);

                                                                                    // check if exists in database
                                                                                    if (c_ProxyTable.GetLicensedUserProxyByEmail(c_Address) == null)
                                                                                    {
                                                                                        Installation.AlbeNixComputer.Log.DebugFormat("Adding proxy address '{0}'", c_Address);

                                                                                        try
                                                                                        {
                                                                                            c_ProxyTable.AddLicensedUserProxy(
                                                                                                Installation.User,
                                                                                                c_GroupLicensedUser,
                                                                                                UserProxyTypeEnum.Recipient,
                                                                                                c_Address);
                                                                                        }
                                                                                        catch (Exception ex)
                                                                                        {
                                                                                            // A failed proxy is logged and the loop goes on to
                                                                                            // the next address of the same group.
                                                                                            Installation.AlbeNixComputer.Log.Error("Failed to add proxy", ex);
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                        Installation.AlbeNixComputer.Log.DebugFormat("Proxy address '{0}' already exists", c_Address);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    Installation.AlbeNixComputer.Log.Error("Failed to get proxy addresses", ex);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Installation.AlbeNixComputer.Log.Error(string.Format("Failed to resolve non mail-enabled groups for user '{0}'.", c_LicensedUser.Name), ex);
                                    }
                                }

                                // check if exists in database
                                if (c_Table.GetLicensedUserByGuid(c_LicensedUser.Guid) != null || c_Table.GetLicensedUserByEmail(c_LicensedUser.EmailAddress, false) != null)
                                {
                                    // The progress is stepped here because this path leaves before
                                    // the step at the end of the loop.
                                    Installation.AlbeNixComputer.Log.DebugFormat("Object'{0}' ({1}) already exists, skipping...", c_LicensedUser.Name, c_LicensedUser.Guid);
									c_frm.StepStatus();
                                    continue;
                                }

                                // From here on the row is new. If its add fails it is skipped
                                // without proxies, and otherwise its proxies are read next.
                                Installation.AlbeNixComputer.Log.DebugFormat("Adding object'{0}' ({1})", c_LicensedUser.Name, c_LicensedUser.Guid);

                                // add user or group
                                try
                                {
                                    // Assigns the newly added user to c_GroupLicensedUser, which
                                    // becomes the owner of the proxy addresses added below.
                                    c_GroupLicensedUser = c_Table.AddLicensedUser(
                                        Installation.User,
                                        Folder,
                                        c_LicensedUser.Type,
                                        c_LicensedUser.Name,
                                        c_LicensedUser.Guid,
                                        c_LicensedUser.EmailAddress,
                                        c_LicensedUser.AccountName,
                                        c_LicensedUser.PathType,
                                        c_LicensedUser.Credentials,
                                        c_LicensedUser.Path,
                                        c_LicensedUser.Options);
                                }
                                catch (Exception ex)
                                {
                                    // A failed add skips the proxy step, because there is no
                                    // record to own the addresses.
                                    Installation.AlbeNixComputer.Log.Error("Failed to add object", ex);
                                    c_frm.StepStatus();
                                    continue;
                                }

                                // get proxy addresses
                                try
                                {
                                    // Group resolution above may have failed, but this binding is
                                    // tried on its own. A proxy failure here leaves the user
                                    // record saved.
                                    using (var c_Entry = c_LicensedUser.GetDirectoryEntry())
                                    {
                                        // proxyAddresses is refreshed explicitly. The entry comes
                                        // from the stored path, not from a search result that
                                        // loaded this attribute.
                                        c_Entry.RefreshCache(new string[] { "proxyAddresses" });

                                        if (c_Entry.Properties.Contains("proxyAddresses"))
                                        {
                                            for (int i = 0; i < c_Entry.Properties["proxyAddresses"].Count; i++)
                                            {
                                                // add only smtp proxies
                                                var c_Address = c_Entry.Properties["proxyAddresses"][i].ToString().ToLower();
                                                if (c_Address.StartsWith("smtp:"))
                                                {
                                                    // Everything up to and including the first colon is
                                                    // cut off, leaving the bare address in lowercase.
                                                    c_Address = c_Address.Substring(c_Address.IndexOf(":") + 1);

                                                    if (!string.IsNullOrEmpty(c_Address))
                                                    {
                                                        Installation.AlbeNixComputer.Log.DebugFormat("Got proxy address '{0}'", c_Address);

                                                        // check if exists in database
                                                        if (c_ProxyTable.GetLicensedUserProxyByEmail(c_Address) == null)
                                                        {
                                                            Installation.AlbeNixComputer.Log.DebugFormat("Adding proxy address '{0}'", c_Address);

                                                            try
                                                            {
                                                                c_ProxyTable.AddLicensedUserProxy(
                                                                    Installation.User,
                                                                    c_GroupLicensedUser,
                                                                    UserProxyTypeEnum.Recipient,
                                                                    c_Address);
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                Installation.AlbeNixComputer.Log.Error("Failed to add proxy", ex);
                                                            }
                                                        }
                                                        else
                                                            Installation.AlbeNixComputer.Log.DebugFormat("Proxy address '{0}' already exists", c_Address);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Installation.AlbeNixComputer.Log.Error("Failed to get proxy addresses", ex);
                                }

                                // Steps once for a row that was added, whether or not its proxy
                                // addresses could be read.
                                c_frm.StepStatus();
                            }
                        }
                    }
                }

                // Only "all" mode stores the selection. In "selected" mode the saved rows are the
                // whole result.
                if (radioAllUsers.Checked)
                {
                    // add user selection
                    try
                    {
                        // In "all" mode the selection is also stored as an auto-license entry, in
                        // addition to the one-off import above.
                        using (var c_Table = new TableUserSelection(Installation, Computer.Pipes.Configuration))
                        {
                            // A custom filter switches the type to Filter, and every "mail=*" in
                            // it becomes "mail=%EMAIL%". For example,
                            // "(&(objectClass=user)(mail=*))" is stored as
                            // "(&(objectClass=user)(mail=%EMAIL%))". Without a custom filter the
                            // type stays All.
                            if (chkQuery.Checked && !string.IsNullOrEmpty(txtQueryFilter.Text))
                            {
                                ((IUserSelection)ItemDataList.Object).Type = UserSelectionTypeEnum.Filter;
                                ((IUserSelection)ItemDataList.Object).Filter = txtQueryFilter.Text.Replace("mail=*", "mail=%EMAIL%");
                            }

							// Starts true and is cleared only when an existing selection matches
							// on all four compared values.
							var c_Add = true;
							foreach(var c_userSelection in c_Table.UserSelections)
							{
								// Skips adding a user selection that matches an existing one on
								// type, server, path and filter. Running the wizard twice then
								// gives one auto-license entry, not two.
								if (c_userSelection.Type == ((IUserSelection)ItemDataList.Object).Type && c_userSelection.Server == ((IUserSelection)ItemDataList.Object).Server && c_userSelection.Path == ((IUserSelection)ItemDataList.Object).Path && c_userSelection.Filter == ((IUserSelection)ItemDataList.Object).Filter)
								{
									c_Add = false;
									break;
								}
							}

							if (c_Add)
							{
                            // For type All no filter is stored, so the default filter built in
                            // ValidateData is not saved with it.
                            c_Table.AddUserSelection(
                                Installation.User,
                                    ((IUserSelection)ItemDataList.Object).Type,
                                    ((IUserSelection)ItemDataList.Object).Scope,
                                    ((IUserSelection)ItemDataList.Object).Guid,
                                    ((IUserSelection)ItemDataList.Object).Server,
                                    ((IUserSelection)ItemDataList.Object).PathType,
                                    ((IUserSelection)ItemDataList.Object).Path,
                                    ((IUserSelection)ItemDataList.Object).Type == UserSelectionTypeEnum.All ? null : ((IUserSelection)ItemDataList.Object).Filter,
                                    ((IUserSelection)ItemDataList.Object).Credentials,
                                    ((IUserSelection)ItemDataList.Object).AutoLicense);
							}
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure to store the selection is only logged. The imported entries
                        // stay saved.
                        Installation.AlbeNixComputer.Log.Error("Failed to add auto-license entry", ex);
                    }
                }

                // In the config wizard the next step is supplied by the caller through
                // AdditionalObjects. Otherwise null ends the wizard.
                if (this.ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
                    return ItemDataList.AdditionalObjects["CONFIG_COMPLETE_STEP"] as ucBaseWizard;
                else
                    return null;
            }
            catch (Exception e)
            {
                // After the exception dialog null is returned, in the config wizard too.
                var c_frm = new frmException(e);
                c_frm.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Builds a new first step each time. This control keeps no reference to any earlier one.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                // Going back always builds a fresh first step, so choices made on that page are
                // not restored from this control.
                return new ucImportStep1();
            }
            catch (Exception e)
            {
                var c_frm = new frmException(e);
                c_frm.ShowDialog();
            }
            return null;
        }

        #region Events
        
        /// <summary>
        /// Clearing or rebuilding the tree can leave no selection, so the grid is only refilled
        /// when a node is selected.
        /// </summary>
        private void treviewItems_SelectedItemChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (treeviewItems.SelectedItem != null)
                    FillADUserList((ILdapObject)treeviewItems.SelectedItem.Tag);
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Flipping Expanded raises ExpandedChanged on nodes that have the handler, so a
        /// double-click loads children just as the expand glyph does. The root node has no handler
        /// attached.
        /// </summary>
        private void treeviewItems_ItemDoubleClick(object sender, SmartItemEventArgs e)
        {
            (e.Item as Node).Expanded = !(e.Item as Node).Expanded;
        }

        /// <summary>
        /// Attached only to nodes created in FillADList, so sender is always one of those nodes.
        /// </summary>
        private void newnode_ExpandedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Node c_newnode = (Node)sender;

                if (c_newnode.Expanded)
                {
                    // Updates are suspended so that removing the placeholder and adding children
                    // repaint once.
                    treeviewItems.SuspendUpdate();
                    // Child containers are read lazily. A placeholder child shows the expand
                    // glyph, and on the first expand it is swapped for the real children. Later
                    // expands find no placeholder and do nothing.
                    if (HasDummyNode(c_newnode))
                    {
                        RemoveDummyNode(c_newnode);
                        FillADList((ILdapObject)c_newnode.Tag, c_newnode);
                    }
                    treeviewItems.ResumeUpdate();
                }
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// For example, a 504-pixel user area with a 56-pixel button column gives 252 - 28 = 224
        /// pixels for the available grid. A 314-pixel button column gives a spacer of 157 - 30 =
        /// 127.
        /// </summary>
        private void ucImportStep2_AD_Resize(object sender, EventArgs e)
        {
            try
            {
                // Keeps the available grid at half the user area, less half the button column, so
                // the two grids stay about equal in width.
                panelAvailUsers.Width = panelUsers.Width / 2 - panelButtons.Width / 2;
                // Puts the add/remove buttons near the vertical middle. The 30 is half of the two
                // 30-pixel buttons stacked together.
                panelButtonsTop.Height = panelButtons.Height / 2 - 30;
            }
            catch (Exception c_e)
            {
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Moving the splitter changes the user area's width, so the half-width rule is applied
        /// again. The button spacer's height does not change.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                panelAvailUsers.Width = panelUsers.Width / 2 - panelButtons.Width / 2;
            }
            catch (Exception c_e)
            {
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Also runs when any visible cell of an available row is double-clicked. Both grids are in
        /// batch mode during the move, so they repaint once.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                gridAvailUsers.BeginInit();
                gridSelUsers.BeginInit();

                // SelectedRows shrinks as each row is removed, so looping on index 0 moves every
                // selected row.
                while (gridAvailUsers.SelectedRows.Count > 0)
                {
                    // Always the first selected row. Removing it at the end of the loop brings the
                    // next selected row to index 0.
                    DataRow m_ParentRow = (DataRow)gridAvailUsers.SelectedRows[0];

                    DataRow m_Row = gridSelUsers.DataRows.AddNew();
                    foreach (DataCell c in m_ParentRow.Cells)
                    {
                        // Every cell is copied by field name. Both grids define the same fields,
                        // so no value is lost in the move.
                        m_Row.Cells[c.FieldName].Value = m_ParentRow.Cells[c.FieldName].Value;
                    }
                    // The tag holds the licensed-user object that validation and save read later.
                    // It has to travel with the row.
                    m_Row.Tag = m_ParentRow.Tag;
                    m_Row.EndEdit();

                    // The source row goes only after the copy is committed, so an entry is never
                    // missing from both grids.
                    gridAvailUsers.DataRows.Remove(m_ParentRow);
                }

                gridAvailUsers.EndInit();
                gridSelUsers.EndInit();
            }
            catch (Exception c_e)
            {
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Also runs on a double-click in the selected grid. It mirrors btnAdd_Click, except that a
        /// row may be dropped without going back to the available grid.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                gridAvailUsers.BeginInit();
                gridSelUsers.BeginInit();

                while (gridSelUsers.SelectedRows.Count > 0)
                {
                    DataRow c_ParentRow = (DataRow)gridSelUsers.SelectedRows[0];

                    if (c_ParentRow.Tag.ToString().EndsWith(treeviewItems.SelectedItem.Tag.ToString().Replace("LDAP://", "")))
                    {
                        DataRow m_Row = gridAvailUsers.DataRows.AddNew();
                        foreach (DataCell c in c_ParentRow.Cells)
                        {
                            m_Row.Cells[c.FieldName].Value = c_ParentRow.Cells[c.FieldName].Value;
                        }
                        m_Row.Tag = c_ParentRow.Tag;
                        m_Row.EndEdit();
                    }

                    gridSelUsers.DataRows.Remove(c_ParentRow);
                }

                gridAvailUsers.EndInit();
                gridSelUsers.EndInit();
            }
            catch (Exception c_e)
            {
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// The add button is enabled only while there is something to move.
        /// </summary>
        private void gridAvailUsers_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnAddOne.Enabled = gridAvailUsers.SelectedRows.Count > 0;
            }
            catch (Exception c_e)
            {
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// The remove button follows the selected grid's selection in the same way.
        /// </summary>
        private void gridSelUsers_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnDelOne.Enabled = gridSelUsers.SelectedRows.Count > 0;
            }
            catch (Exception c_e)
            {
                var c_frm = new frmException(c_e);
                c_frm.ShowDialog();
            }
        }
        
        /// <summary>
        /// The server box is usable only while a named server is chosen. Both radios raise this
        /// handler through the radio group, but only radioDC is wired to it.
        /// </summary>
        private void radioDC_CheckedChanged(object sender, EventArgs e)
        {
            panelDC.Enabled = radioDC.Checked;
            // While the step is loading, the tree is not refilled here. Otherwise setting the
            // radio in Init would query the directory twice.
            if (!this.Loading)
            {
                // The tree is refilled only when a server can be reached: either the default
                // controller, or a named one with text entered.
                if (radioDefaultDC.Checked || (radioDC.Checked && txtDC.Text.Length > 0))
                {
                    // A null computer means the default domain controller. The rebuild resets the
                    // tree and both grids.
                    if (radioOnlyUsers.Checked)
                        FillADList(new LdapObject(radioDC.Checked ? new Computer(Computer.ProductType, txtDC.Text, 0) : null, (ILdapCredentials)linkCustomCredentials.Tag), null);
                }
            }
        }

        /// <summary>
        /// Runs when focus leaves the server box, and also when called from btnDC_Click.
        /// </summary>
        private void txtDC_Validated(object sender, EventArgs e)
        {
            // The last queried server name is kept in txtDC.Tag. Leaving the box without changing
            // the name does not query the directory again.
            if (txtDC.Text.Length > 0 && !txtDC.Text.Equals(txtDC.Tag))
            {
                if (radioOnlyUsers.Checked)
                    FillADList(new LdapObject(radioDC.Checked ? new Computer(Computer.ProductType, txtDC.Text, 0) : null, (ILdapCredentials)linkCustomCredentials.Tag), null);
                // The name is recorded even in "all" mode, where no tree is refilled, so switching
                // to "selected" later relies on radioOnlyUsers_CheckedChanged to load the tree.
                txtDC.Tag = txtDC.Text;
            }
        }

        /// <summary>
        /// The controller list is read under a wait cursor before the dialog opens. A cancelled
        /// dialog leaves the box unchanged.
        /// </summary>
        private void btnDC_Click(object sender, EventArgs e)
        {
            using (var c_frm = new frmSelectComputer())
            {
                using (new SleepCursor(this.FindForm()))
                {
                    c_frm.FillDCList();
                }
                if (c_frm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    txtDC.Text = c_frm.ComputerName;
                    // Runs the same refresh path as typing the name, because setting Text in code
                    // does not raise Validated.
                    txtDC_Validated(sender, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Only the branch for becoming checked is handled. The "selected" radio's handler restores
        /// the panels when the choice switches back.
        /// </summary>
        private void radioAllUsers_CheckedChanged(object sender, EventArgs e)
        {
            if (radioAllUsers.Checked)
            {
                // The tree, both grids and the buttons are disabled and greyed, but their rows are
                // kept. In "all" mode the selected grid is refilled by ValidateData.
                panelTree.Enabled = false;
                treeviewItems.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);

                panelAvailUsers.Enabled = false;
                gridAvailUsers.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);

                panelButtons.Enabled = false;

                panelSelUsers.Enabled = false;
                gridSelUsers.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);

                panelQuery99.Enabled = true;
            }
        }

        private void radioOnlyUsers_CheckedChanged(object sender, EventArgs e)
        {
            // The mirror of radioAllUsers_CheckedChanged: it re-enables and whitens the browsing
            // controls and disables the query options.
            if (radioOnlyUsers.Checked)
            {
                panelTree.Enabled = true;
                treeviewItems.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);

                panelAvailUsers.Enabled = true;
                gridAvailUsers.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);

                panelButtons.Enabled = true;

                panelSelUsers.Enabled = true;
                gridSelUsers.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);

                panelQuery99.Enabled = false;

                // Switching to "selected" rebuilds the tree from the root, which also clears both
                // grids, so earlier picks are lost.
                FillADList(new LdapObject(radioDC.Checked ? new Computer(Computer.ProductType, txtDC.Text, 0) : null, (ILdapCredentials)linkCustomCredentials.Tag), null);

                (treeviewItems.Items[0] as Node).Expanded = true;
            }
        }

        private void chkQuery_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only disables the box. Its text stays, and ValidateData ignores it while
            // the box is unchecked.
            panelQueryFilter.Enabled = chkQuery.Checked;
        }

        private void chkSearchRoot_CheckedChanged(object sender, EventArgs e)
        {
            // The same applies to the search-root text: kept when unchecked, ignored while
            // unchecked.
            panelSearchRoot.Enabled = chkSearchRoot.Checked;
        }

        private void btnSearchRoot_Click(object sender, EventArgs e)
        {
            // The search root browser always uses the text in txtDC, even when the
            // default-controller radio is checked.
            using (var c_frm = new frmBrowseForADRoot(new Computer(Computer.ProductType, txtDC.Text, 0), (ILdapCredentials)linkCustomCredentials.Tag, false))
            {
                using (new SleepCursor(this.FindForm()))
                {
                    c_frm.FillADList();
                }
                if (c_frm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    // The full path of the chosen entry is stored and later passed as the
                    // selection's search root.
                    txtSearchRoot.Text = c_frm.SelectedDirectoryEntry.Path;
                }
            }
        }

        private void linkCustomCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var c_frm = new frmLdapCredentials(Installation))
            {
                // The dialog starts from the credentials chosen earlier, or from null for the
                // current logon.
                c_frm.Credentials = (ILdapCredentials)linkCustomCredentials.Tag;
                if (c_frm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    // Credentials are kept in the link's Tag. Validation and every directory query
                    // read them from there, with null meaning the current logon.
                    this.linkCustomCredentials.Tag = c_frm.Credentials;
                    if (radioOnlyUsers.Checked)
                        FillADList(new LdapObject(radioDC.Checked ? new Computer(Computer.ProductType, txtDC.Text, 0) : null, (ILdapCredentials)linkCustomCredentials.Tag), null);
                }
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// With a null parent node the whole tree and both grids are reset to a new root for
        /// ldapObject. Otherwise child containers are added under the given node. The available
        /// grid is cleared either way; the selected grid only on a reset.
        /// </summary>
        private void FillADList(ILdapObject ldapObject, Node parentnode)
        {
            try
            {
                // The wait cursor covers the whole rebuild, including the directory round trip.
                using (new SleepCursor(this.FindForm()))
                {
                    treeviewItems.SuspendUpdate();

                    // clear list
                    gridAvailUsers.DataRows.Clear();
                    // The available grid is cleared for both a reset and an expand. Its old rows
                    // belonged to the previously picked container.
                    gridAvailUsers.BeginInit();
                    // Tested before parentnode is replaced below, so the selected grid is cleared
                    // only for a full reset and not for a node expand.
                    if (parentnode == null)
                        gridSelUsers.DataRows.Clear();
                    gridSelUsers.BeginInit();

                    try
                    {
                        if (parentnode == null)
                        {
                            // A reset removes every node, so the next selection starts from the
                            // new root.
                            treeviewItems.Items.Clear();

                            parentnode = new Node();
                            // The root shows the full LDAP path of the object it was built from.
                            parentnode.Text = ldapObject.Path;
                            parentnode.Tag = ldapObject;
                            parentnode.ImageIndex = 0;
                            parentnode.OverImageIndex = 0;
                            treeviewItems.Items.Add(parentnode);

                            // The root is expanded without an ExpandedChanged handler. Its
                            // children are loaded by this same call.
                            parentnode.Expanded = true;
                        }

                        using (var c_dirSearcher = new DirectorySearcher())
                        {
                            // The search starts at the object passed in, which is the root on a
                            // reset and the expanded node's object on an expand.
                            c_dirSearcher.SearchRoot = ldapObject.GetDirectoryEntry();
                            // Only containers and organizational units are listed, one level deep.
                            // Deeper levels load when their node is expanded.
                            c_dirSearcher.Filter = "(|(objectClass=container)(objectClass=organizationalUnit))";
                            c_dirSearcher.PageSize = 100000;
                            c_dirSearcher.SearchScope = SearchScope.OneLevel;

                            c_dirSearcher.PropertiesToLoad.Add("objectClass");
                            c_dirSearcher.PropertiesToLoad.Add("cn");
                            c_dirSearcher.PropertiesToLoad.Add("distinguishedName");
                            c_dirSearcher.PropertiesToLoad.Add("ou");

                            using (SearchResultCollection c_results = c_dirSearcher.FindAll())
                            {
                                foreach (SearchResult c_result in c_results)
                                {
                                    if (c_result.Properties.Contains("distinguishedName"))
                                    {
                                        // An OU is named by its "ou" attribute. Other containers
                                        // are named by the directory name helper. Results with
                                        // neither attribute are left out.
                                        if (c_result.Properties.Contains("ou"))
                                        {
                                            var newnode = new Node();
                                            newnode.Text = c_result.Properties["ou"][0].ToString();
                                            // The child's LDAP object is built from the parent
                                            // object and the result path.
                                            newnode.Tag = new LdapObject(ldapObject, c_result.Path);
                                            newnode.ImageIndex = 0;
                                            newnode.OverImageIndex = 0;
                                            newnode.Expanded = false;
                                            newnode.ExpandedChanged += new EventHandler(newnode_ExpandedChanged);
                                            // Each new node gets a placeholder child, so it shows
                                            // an expand glyph before its children have been read.
                                            CreateDummyNode(newnode);
                                            parentnode.Items.Add(newnode);
                                        }
                                        else if (c_result.Properties.Contains("cn"))
                                        {
                                            var newnode = new Node();
                                            // Naming a non-OU container binds a directory entry
                                            // for each result, one extra round trip per container.
                                            newnode.Text = ActiveDirectoryAccess.GetObjectName(c_result.GetDirectoryEntry());
                                            newnode.Tag = new LdapObject(ldapObject, c_result.Path);
                                            newnode.ImageIndex = 0;
                                            newnode.OverImageIndex = 0;
                                            newnode.Expanded = false;
                                            newnode.ExpandedChanged += new EventHandler(newnode_ExpandedChanged);
                                            CreateDummyNode(newnode);
                                            parentnode.Items.Add(newnode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(
                            this.FindForm(),
                            ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_ERROR_FAILEDTOREADUSERS", e.Message),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        // After an error, the finally block still closes the grids and resumes the
                        // tree.
                        return;
                    }
                    finally
                    {
                        // Runs on success and after the error message, resuming the tree and
                        // closing both grids' batch updates. The one-pixel widening makes them
                        // repaint.
                        treeviewItems.ResumeUpdate();
                        gridAvailUsers.EndInit();
                        gridAvailUsers.Width += 1;
                        gridSelUsers.EndInit();
                        gridSelUsers.Width += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Lists the mail-enabled entries directly inside the given container, leaving out entries
        /// already in the selected grid.
        /// </summary>
        private void FillADUserList(ILdapObject ldapObject)
        {
            try
            {
                // The node selected at the start is kept, so the read loop can notice when the
                // selection has changed.
                var c_Node = (Node)treeviewItems.SelectedItem;

                try
                {
                    // When this parameter is set, groups are shown under their pre-Windows 2000
                    // name and not their display name.
                    bool c_UsePreWin2000GroupName = Installation.GetSystemParameter("SYNC_AD_USE_PREWIN2K_GROUP_NAME", false);

                    // clear list
                    gridAvailUsers.DataRows.Clear();
                    // Cleared before batch mode starts, so the old rows are gone even if the
                    // search below fails.
                    gridAvailUsers.BeginInit();

                    using (var c_dirSearcher = new DirectorySearcher())
                    {
                        c_dirSearcher.SearchRoot = ldapObject.GetDirectoryEntry();
                        // This filter is the same text as the default filter set in ValidateData.
                        // A change to one copy has to be made in the other as well.
                        c_dirSearcher.Filter = "(&(|(objectClass=user)(objectClass=publicFolder)(objectClass=contact)(objectClass=group)(objectClass=msExchDynamicDistributionList))(mail=*)(|(!userAccountControl:1.2.840.113556.1.4.803:=2)(msExchRecipientTypeDetails=2)))";
                        c_dirSearcher.PageSize = 100000;
                        // One level only: picking a container shows the entries directly inside
                        // it, not those in sub-containers.
                        c_dirSearcher.SearchScope = SearchScope.OneLevel;
                        c_dirSearcher.PropertiesToLoad.Add("objectClass");
                        c_dirSearcher.PropertiesToLoad.Add("displayName");
                        c_dirSearcher.PropertiesToLoad.Add("mail");
                        c_dirSearcher.PropertiesToLoad.Add("distinguishedName");

                        using (SearchResultCollection c_results = c_dirSearcher.FindAll())
                        {
                            using (new SleepCursor(this.FindForm()))
                            {
                                foreach (SearchResult c_result in c_results)
                                {
                                    // Results lacking mail or distinguishedName are skipped, even
                                    // though the filter requires mail.
                                    if (c_result.Properties.Contains("mail") && c_result.Properties.Contains("distinguishedName"))
                                    {

                                        // Built with the container's credentials, so entries are
                                        // read the same way their container was.
                                        var c_LicensedUser = new TableLicensedUser.LicensedUser(
                                            Installation.User,
                                            Installation,
                                            Folder,
                                            ((IUserSelection)ItemDataList.Object).PathType,
                                            new LdapObject(c_result.Path, ldapObject.Credentials)
                                        );

                                        // Entries for which no name can be derived are not listed.
                                        if (!string.IsNullOrEmpty(c_LicensedUser.Name))
                                        {
                                            // skip user if exists in user list
                                            bool c_skip = false;
                                            // Entries already in the selected grid, matched by
                                            // Guid, are left out of the available grid. This keeps
                                            // one entry from being listed on both sides.
                                            foreach (var c_user in XceedUtils.GetAllRowsColumn(gridSelUsers.DataRows, null, false))
                                            {
                                                // Every selected row is checked for every result.
                                                // For example, 500 selected rows and 200 results
                                                // make 100,000 comparisons.
                                                if (((ILicensedUser)c_user).Guid.Equals(c_LicensedUser.Guid))
                                                    c_skip = true;
                                            }
                                            if (c_skip)
                                                continue;

                                            var c_Row = gridAvailUsers.DataRows.AddNew();

                                            c_Row.Cells["IMAGE"].Value = (int)c_LicensedUser.Type;
                                            // When the parameter is set, only groups switch to the
                                            // pre-Windows 2000 name. Other types always show Name.
                                            if (c_LicensedUser.Type == UserTypeEnum.Group && c_UsePreWin2000GroupName)
                                                c_Row.Cells["NAME"].Value = c_LicensedUser.PreWin2000Name;
                                            else
                                                c_Row.Cells["NAME"].Value = c_LicensedUser.Name;
                                            c_Row.Cells["EMAIL"].Value = c_LicensedUser.EmailAddress;

                                            c_Row.Tag = c_LicensedUser;

                                            c_Row.EndEdit();
                                        }
                                    }
                                    // If the user picks another tree node while results are still
                                    // being read, stop filling. The grid would otherwise mix
                                    // entries from two containers.
                                    if (c_Node != treeviewItems.SelectedItem)
                                        break;
                                }
                            }
                        }
                    }

                    // Selection is cleared and the grid scrolled to the top, so the add button
                    // starts out disabled for the new list.
                    gridAvailUsers.SelectedRows.Clear();
                    // Reached only when the search did not throw. After an error the finally block
                    // still updates the buttons.
                    gridAvailUsers.Scroll(ScrollDirection.Home);
                }
                catch (Exception e)
                {
                    MessageBox.Show(
                        this.FindForm(),
                        ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_ERROR_FAILEDTOREADUSERS", e.Message),
                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    // The buttons are reset from the selections as they stand after the refill.
                    // The add button ends disabled because the selection was just cleared.
                    gridAvailUsers.EndInit();
                    gridAvailUsers.Width += 1;
                    btnAddOne.Enabled = gridAvailUsers.SelectedRows.Count > 0;
                    btnDelOne.Enabled = gridSelUsers.SelectedRows.Count > 0;
                }
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Adds the single placeholder child that gives a node its expand glyph before its children
        /// are read.
        /// </summary>
        private void CreateDummyNode(Node parentnode)
        {
            try
            {
                Node c_dummyNode = new Node();
                c_dummyNode.Text = "";
                // The marker string in Tag is what HasDummyNode and RemoveDummyNode look for. Real
                // nodes carry LDAP objects, so their tags do not match it.
                c_dummyNode.Tag = "~~REMOVE~~";
                parentnode.Items.Add(c_dummyNode);
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Called once, on the first expand, just before the real children are added.
        /// </summary>
        private void RemoveDummyNode(Node parentnode)
        {
            try
            {
                foreach (Node c_node in parentnode.Items)
                {
                    if (c_node.Tag.ToString().Equals("~~REMOVE~~"))
                    {
                        parentnode.Items.Remove(c_node);
                        // Only the first placeholder is removed. The loop stops right after the
                        // change, so the collection is not enumerated after being modified.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
        }

        /// <summary>
        /// True only while a node has never been expanded. A node whose expand failed has lost its
        /// placeholder and reports false.
        /// </summary>
        private bool HasDummyNode(Node parentnode)
        {
            try
            {
                foreach (Node c_node in parentnode.Items)
                {
                    if (c_node.Tag.ToString().Equals("~~REMOVE~~"))
                        return true;
                }
            }
            catch (Exception ex)
            {
                var c_frm = new frmException(ex);
                c_frm.ShowDialog();
            }
            // Reached when no placeholder was found, and also after an exception was shown, so a
            // failure counts as already loaded.
            return false;
        }

        #endregion
    }
}
