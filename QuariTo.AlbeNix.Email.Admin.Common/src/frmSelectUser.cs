/*
 * Shows a modal dialog that lists the licensed users of the component's installation in a grid
 * with an icon, name and email column, and lets the caller pick one user or several. A caller
 * builds the form with a component and a multi-select flag, fills it with one of the two FillList
 * overloads, may replace the description text, shows it, and then reads SelectedUsers or one of
 * the comma-joined address strings. Each grid row carries its ILicensedUser in its Tag, and the
 * Selected* properties read the users back from there. Errors in the constructor, FillList and
 * Dispose are caught and shown in frmException instead of being rethrown. The window size is
 * restored when the form opens and saved again when it is disposed.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Utils.Collections;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  public class frmSelectUser : System.Windows.Forms.Form
  {
    // Fields
    private IContainer components;
    private Panel panelCaption;
    private Panel panelCaption_Sep1;
    private Panel panelCaption_Sep2;
    private Panel panelClient;
    private Panel panelSep1;
    private PictureBox picCaption;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private DataCell celldataRowTemplate1column1;
    private DataCell celldataRowTemplate1column11;
    private DataCell celldataRowTemplate1column12;
    private ColumnManagerRow columnManagerRow1;
    private ColumnManagerCell cellcolumnManagerRow1column1;
    private ColumnManagerCell cellcolumnManagerRow1column11;
    private ColumnManagerCell cellcolumnManagerRow1column12;
    private Xceed.Grid.Column colImage;
    private Xceed.Grid.Column colName;
    private Xceed.Grid.Column colEmail;
    private GridControl gridItems;
    private WinPanel panelButtons;
    private WinButton btnOK;
    private Panel panelButtonsSep1;
    private WinButton btnCancel;
    private WinButton btnHelp;
    private WinPanel panelButtonsTop1;
    private Panel panelButtonsTop2;
    private WinPanel winPanel1;
    private NumericViewer numericViewer1;
    private NumericEditor numericEditor1;
    private TextEditor textEditor1;
    private TextEditor textEditor2;
    private TextEditor textEditor3;
    private System.Windows.Forms.Label lblTitleDesc;
    private System.Windows.Forms.Label lblTitle;
    private ImageList imagelistItems;
    /// <summary>
    /// Stays null until the first key press in the grid, then keeps the typed search state for as
    /// long as the form lives.
    /// </summary>
    private XceedGridSearch _gridSearch;
    /// <summary>
    /// Set once in the constructor. FillList reads the folder's View permission from it and the
    /// installation from which users are loaded.
    /// </summary>
    private IAlbeNixEmailComponent _component;

    // Methods
    public frmSelectUser(IAlbeNixEmailComponent component, bool MultiSelect)
    {
      // If any step below throws, the error form is shown and the constructor still returns, so
      // the caller gets a form that is only partly set up.
      try
      {
        this.InitializeComponent();
        this._component = component;
        // Fonts and the saved size are applied after InitializeComponent, because the controls
        // they change must already exist.
        FontUtils.UpdateFont(this);
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
        this.Text = ResourceUtils.GetString("FRM_SELECTUSER_CAPTION");
        this.lblTitle.Text = ResourceUtils.GetString("FRM_SELECTUSER_TITLE");
        this.lblTitleDesc.Text = ResourceUtils.GetString("FRM_SELECTUSER_TITLEDESC");
        // FillList stores each user's Type as an int in the IMAGE cell; this viewer is given
        // imagelistItems to draw that value as an icon.
        this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
        this.colName.Title = ResourceUtils.GetString("FRM_SELECTUSER_COLNAME");
        this.colEmail.Title = ResourceUtils.GetString("FRM_SELECTUSER_COLEMAIL");
        this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
        this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
        this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
        // The one-row mode lets SelectedUsers hold at most one user, so callers can read its first
        // entry when the dialog returns OK.
        this.gridItems.SelectionMode = (MultiSelect ? System.Windows.Forms.SelectionMode.MultiExtended : System.Windows.Forms.SelectionMode.One);
      }
      catch (Exception exception)
      {
        frmException exceptionForm = new frmException(exception);
        exceptionForm.ShowDialog();
      }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          // The size is saved before the base dispose, while the form's bounds are still valid, so
          // LoadControlSize in the constructor restores it next time.
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          if (this.components != null)
          {
            this.components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception exception)
      {
        frmException exceptionForm = new frmException(exception);
        exceptionForm.ShowDialog();
      }
    }

    public void OverrideDescription(string description)
    {
      // Call this after construction; the constructor sets the default description text.
      this.lblTitleDesc.Text = description;
    }

    // Properties
    public List<ILicensedUser> SelectedUsers
    {
      get
      {
        // A new list is built on every read from the rows selected at that moment, in the grid's
        // selection order.
        List<ILicensedUser> list = new List<ILicensedUser>();
        foreach (Xceed.Grid.DataRow row in this.gridItems.SelectedRows)
        {
          list.Add((ILicensedUser)row.Tag);
        }
        return list;
      }
    }

    /// <summary>
    /// Joins the selection as quoted name and angle-bracketed address. For example, users A with
    /// a@x and B with b@y give "A" &lt;a@x&gt;,"B" &lt;b@y&gt;. A null address is formatted as
    /// empty text, which gives &lt;&gt;.
    /// </summary>
    public string SelectedNameAndAddresses
    {
      get
      {
        StringBuilder builder = new StringBuilder();
        foreach (ILicensedUser user in this.SelectedUsers)
        {
          // The comma goes in only once the builder holds text, so a single user gives no
          // separator and no selection gives an empty string.
          if (builder.Length > 0)
          {
            builder.Append(",");
          }
          builder.Append(string.Format("\"{0}\" <{1}>", user.Name, user.EmailAddress));
        }
        return builder.ToString();
      }
    }

    /// <summary>
    /// Appending a null address adds no text, but the comma check still runs. So the addresses a@x,
    /// null, b@y give "a@x,,b@y", while a null in first place leaves no trace.
    /// </summary>
    public string SelectedAddresses
    {
      get
      {
        StringBuilder builder = new StringBuilder();
        foreach (ILicensedUser user in this.SelectedUsers)
        {
          if (builder.Length > 0)
          {
            builder.Append(",");
          }
          builder.Append(user.EmailAddress);
        }
        return builder.ToString();
      }
    }

    /// <summary>
    /// Clears the grid before loading, so calling this again replaces the rows instead of adding to
    /// them. The rows show sorted by name because colName is the grid's ascending sort column.
    /// </summary>
    public void FillList(bool ShowUsersWithEmailOnly)
    {
      try
      {
        // Without view permission the grid is greyed and disabled and no rows are loaded, so every
        // Selected* property returns an empty result.
        if (!this._component.ParentFolder.Permissions.View)
        {
          this.gridItems.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
          this.gridItems.Enabled = false;
        }
        else
        {
          this.gridItems.DataRows.Clear();
          // The table is disposed when this block ends, after every row is added. The rows keep
          // only the user objects stored in their Tags.
          using (TableLicensedUser tblu = new TableLicensedUser(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            foreach (ILicensedUser licensedUser in tblu.LicensedUsers)
            {
              // Only addresses containing "@" pass this filter; a null address is checked first so
              // Contains is never called on null. Without the filter, users with no address or a
              // bare name are listed too.
              if (!ShowUsersWithEmailOnly || ((licensedUser.EmailAddress != null) && licensedUser.EmailAddress.Contains("@")))
              {
                Xceed.Grid.DataRow dr = this.gridItems.DataRows.AddNew();
                dr.Cells["IMAGE"].Value = (int)licensedUser.Type;
                dr.Cells["NAME"].Value = licensedUser.Name;
                // A null address becomes an empty string, so the EMAIL cell never holds null and
                // the search and display need no null case.
                dr.Cells["EMAIL"].Value = (licensedUser.EmailAddress != null) ? licensedUser.EmailAddress.ToString() : "";
                // The Tag holds the licensed user itself; SelectedUsers casts it back, so every
                // row added here must carry an ILicensedUser or that cast fails.
                dr.Tag = licensedUser;
                // Commits the row that AddNew opened, after all its cells and its Tag are set.
                dr.EndEdit();
              }
            }
          }
          // Clears the selection and scrolls to the top, so each fill starts at the first name.
          this.gridItems.SelectedRows.Clear();
          this.gridItems.Scroll(ScrollDirection.Home);
          // EndInit is called after the rows are added, and after SelectedRows.Clear, so the grid
          // starts with nothing selected and OK stays disabled until the user picks a row.
          this.gridItems.EndInit();
        }
      }
      catch (Exception exception)
      {
        frmException exceptionForm = new frmException(exception);
        exceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// Loads rows like the other overload, but the filter is an exclusion list instead of the email
    /// check. A null list makes Find throw; the catch below reports that and leaves the grid as it
    /// was after the clear.
    /// </summary>
    public void FillList(List<ILicensedUser> ExludeUsers)
    {
      try
      {
        if (!this._component.ParentFolder.Permissions.View)
        {
          this.gridItems.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
          this.gridItems.Enabled = false;
        }
        else
        {
          this.gridItems.DataRows.Clear();
          using (TableLicensedUser tblu = new TableLicensedUser(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            foreach (ILicensedUser licensedUser in tblu.LicensedUsers)
            {
              // The match rule lives in FindLicensedUser. This loop only tests whether Find
              // returns an entry for it.
              TableLicensedUser.FindLicensedUser flu = new TableLicensedUser.FindLicensedUser(licensedUser);
              // A user is left out when the predicate built from it matches any entry in the
              // exclusion list. An empty list leaves out no one.
              if (ExludeUsers.Find(flu.FindLicensedUserPredicate) == null)
              {
                Xceed.Grid.DataRow dr = this.gridItems.DataRows.AddNew();
                dr.Cells["IMAGE"].Value = (int)licensedUser.Type;
                dr.Cells["NAME"].Value = licensedUser.Name;
                dr.Cells["EMAIL"].Value = (licensedUser.EmailAddress != null) ? licensedUser.EmailAddress.ToString() : "";
                dr.Tag = licensedUser;
                dr.EndEdit();
              }
            }
          }
          this.gridItems.SelectedRows.Clear();
          this.gridItems.Scroll(ScrollDirection.Home);
          this.gridItems.EndInit();
        }
      }
      catch (Exception exception)
      {
        frmException exceptionForm = new frmException(exception);
        exceptionForm.ShowDialog();
      }
    }

    /// <summary>
    /// btnOK starts disabled in InitializeComponent. Here it is enabled only while at least one row
    /// is selected.
    /// </summary>
    private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
    {
      this.btnOK.Enabled = this.gridItems.SelectedRows.Count > 0;
    }

    private void celldataRowTemplate1column1_DoubleClick(object sender, System.EventArgs e)
    {
      // All three cells share this handler. The check keeps a double-click on empty grid space
      // from closing the dialog with OK and nothing picked.
      if (this.gridItems.SelectedRows.Count > 0)
      {
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
      }
    }

    private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // The search helper is made on first key press, once the grid has columns, and then reused
      // so typed characters build up one search on the NAME column.
      if (this._gridSearch == null)
        this._gridSearch = new XceedGridSearch(this.gridItems, "NAME");
      this._gridSearch.DoSearch(e.KeyChar);
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // This guard covers the Enter key too, because btnOK is the AcceptButton.
      if (this.gridItems.SelectedRows.Count == 0)
        return;

      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Opens the dialog's help topic with this form as owner.
    /// </summary>
    private void btnHelp_Click(object sender, System.EventArgs e)
    {
      HelpUtils.ShowHelp(this, "SelectUsers.htm");
    }

    /// <summary>
    /// Builds the layout: a dark caption strip docked at the top, a client panel filling the rest
    /// with the grid, a spacer and a bottom button bar. The grid is read-only, has no cell
    /// navigation and is sorted on NAME; the column keys IMAGE, NAME and EMAIL must match those
    /// used in FillList and the search. AcceptButton maps Enter to btnOK. btnCancel closes the
    /// dialog through its DialogResult and CancelButton, with no click handler. OK starts disabled,
    /// and the constructor replaces the texts set here with resource strings.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectUser));
      this.panelClient = new System.Windows.Forms.Panel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.gridItems = new Xceed.Grid.GridControl();
      this.colImage = new Xceed.Grid.Column();
      this.colName = new Xceed.Grid.Column();
      this.colEmail = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
      this.panelSep1 = new System.Windows.Forms.Panel();
      this.panelButtons = new Xceed.Editors.WinPanel();
      this.btnOK = new Xceed.Editors.WinButton();
      this.panelButtonsSep1 = new System.Windows.Forms.Panel();
      this.btnCancel = new Xceed.Editors.WinButton();
      this.btnHelp = new Xceed.Editors.WinButton();
      this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
      this.panelButtonsTop2 = new System.Windows.Forms.Panel();
      this.panelCaption = new System.Windows.Forms.Panel();
      this.lblTitleDesc = new System.Windows.Forms.Label();
      this.lblTitle = new System.Windows.Forms.Label();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
      this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
      this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
      this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
      this.panelClient.SuspendLayout();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.panelButtons.SuspendLayout();
      this.panelCaption.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
      this.SuspendLayout();
      this.panelClient.Controls.Add(this.winPanel1);
      this.panelClient.Controls.Add(this.panelSep1);
      this.panelClient.Controls.Add(this.panelButtons);
      this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelClient.Location = new System.Drawing.Point(0, 40);
      this.panelClient.Name = "panelClient";
      this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
      this.panelClient.Size = new System.Drawing.Size(384, 310);
      this.panelClient.TabIndex = 3;
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(10, 10);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(364, 265);
      this.winPanel1.TabIndex = 0;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
      this.gridItems.AllowCellNavigation = false;
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colImage);
      this.gridItems.Columns.Add(this.colName);
      this.gridItems.Columns.Add(this.colEmail);
      this.gridItems.DataRowTemplate = this.dataRowTemplate1;
      this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridItems.FixedColumnSplitter.Visible = false;
      this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
      this.gridItems.Location = new System.Drawing.Point(0, 0);
      this.gridItems.Name = "gridItems";
      this.gridItems.ReadOnly = true;
      this.gridItems.RowSelectorPane.Visible = false;
      this.gridItems.ShowFocusRectangle = false;
      this.gridItems.Size = new System.Drawing.Size(362, 263);
      this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] { this.colName });
      this.gridItems.SynchronizeDetailGrids = false;
      this.gridItems.TabIndex = 0;
      this.gridItems.Trimming = System.Drawing.StringTrimming.None;
      this.gridItems.UIStyle = Xceed.UI.UIStyle.OfficeXP;
      this.gridItems.WordWrap = false;
      this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
      this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
      this.colImage.CanBeSorted = false;
      this.colImage.Title = "";
      this.colImage.VisibleIndex = 0;
      this.colImage.Width = 18;
      this.colImage.Initialize("IMAGE", typeof(int));

      this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.colName.VisibleIndex = 1;
      this.colName.Width = 150;
      this.colName.Initialize("NAME", typeof(string));
      this.colEmail.VisibleIndex = 2;
      this.colEmail.Width = 150;
      this.colEmail.Initialize("EMAIL", typeof(string));
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
      this.dataRowTemplate1.Height = 17;
      this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
      this.celldataRowTemplate1column1.Initialize("IMAGE");
      this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
      this.celldataRowTemplate1column11.Initialize("NAME");
      this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
      this.celldataRowTemplate1column12.Initialize("EMAIL");
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
      this.columnManagerRow1.Height = 16;
      this.cellcolumnManagerRow1column1.Initialize("IMAGE");
      this.cellcolumnManagerRow1column11.Initialize("NAME");
      this.cellcolumnManagerRow1column12.Initialize("EMAIL");
      this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelSep1.Location = new System.Drawing.Point(10, 275);
      this.panelSep1.Name = "panelSep1";
      this.panelSep1.Size = new System.Drawing.Size(364, 6);
      this.panelSep1.TabIndex = 8;
      this.panelButtons.Controls.Add(this.btnOK);
      this.panelButtons.Controls.Add(this.panelButtonsSep1);
      this.panelButtons.Controls.Add(this.btnCancel);
      this.panelButtons.Controls.Add(this.btnHelp);
      this.panelButtons.Controls.Add(this.panelButtonsTop1);
      this.panelButtons.Controls.Add(this.panelButtonsTop2);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelButtons.Location = new System.Drawing.Point(10, 281);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(364, 29);
      this.panelButtons.TabIndex = 105;
      this.panelButtons.UIStyle = Xceed.UI.UIStyle.OfficeXP;
      this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnOK.Enabled = false;
      this.btnOK.Location = new System.Drawing.Point(176, 5);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(92, 24);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "BTN_OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelButtonsSep1.Location = new System.Drawing.Point(268, 5);
      this.panelButtonsSep1.Name = "panelButtonsSep1";
      this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
      this.panelButtonsSep1.TabIndex = 4;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnCancel.Location = new System.Drawing.Point(272, 5);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(92, 24);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "BTN_CANCEL";
      this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
      this.btnHelp.Location = new System.Drawing.Point(0, 5);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(92, 24);
      this.btnHelp.TabIndex = 2;
      this.btnHelp.Text = "BTN_HELP";
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
      this.panelButtonsTop1.Name = "panelButtonsTop1";
      this.panelButtonsTop1.Size = new System.Drawing.Size(364, 4);
      this.panelButtonsTop1.TabIndex = 0;
      this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
      this.panelButtonsTop2.Name = "panelButtonsTop2";
      this.panelButtonsTop2.Size = new System.Drawing.Size(364, 1);
      this.panelButtonsTop2.TabIndex = 1;
      this.panelCaption.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
      this.panelCaption.Controls.Add(this.lblTitleDesc);
      this.panelCaption.Controls.Add(this.lblTitle);
      this.panelCaption.Controls.Add(this.picCaption);
      this.panelCaption.Controls.Add(this.panelCaption_Sep1);
      this.panelCaption.Controls.Add(this.panelCaption_Sep2);
      this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelCaption.Location = new System.Drawing.Point(0, 0);
      this.panelCaption.Name = "panelCaption";
      this.panelCaption.Size = new System.Drawing.Size(384, 40);
      this.panelCaption.TabIndex = 4;
      this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
      this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
      this.lblTitleDesc.Name = "lblTitleDesc";
      this.lblTitleDesc.Size = new System.Drawing.Size(352, 16);
      this.lblTitleDesc.TabIndex = 28;
      this.lblTitleDesc.Text = "[description]";
      this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
      this.lblTitle.ForeColor = System.Drawing.Color.White;
      this.lblTitle.Location = new System.Drawing.Point(32, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(352, 20);
      this.lblTitle.TabIndex = 29;
      this.lblTitle.Text = "[PROPERTIES CAPTION]";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblTitle.UseMnemonic = false;
      this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(0, 0);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(32, 38);
      this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picCaption.TabIndex = 0;
      this.picCaption.TabStop = false;
      this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
      this.panelCaption_Sep1.Name = "panelCaption_Sep1";
      this.panelCaption_Sep1.Size = new System.Drawing.Size(384, 1);
      this.panelCaption_Sep1.TabIndex = 2;
      this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
      this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
      this.panelCaption_Sep2.Name = "panelCaption_Sep2";
      this.panelCaption_Sep2.Size = new System.Drawing.Size(384, 1);
      this.panelCaption_Sep2.TabIndex = 3;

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
      this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
      this.textEditor1.TemplateControl.DropDownButton = null;
      this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor1.TemplateControl.Name = "";
      this.textEditor1.TemplateControl.TabIndex = 0;
      this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
      this.textEditor2.TemplateControl.DropDownButton = null;
      this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor2.TemplateControl.Name = "";
      this.textEditor2.TemplateControl.TabIndex = 0;
      this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
      this.textEditor3.TemplateControl.DropDownButton = null;
      this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor3.TemplateControl.Name = "";
      this.textEditor3.TemplateControl.TabIndex = 0;
      this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
      this.AcceptButton = this.btnOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(384, 365);
      this.ControlBox = false;
      this.Controls.Add(this.panelClient);
      this.Controls.Add(this.panelCaption);
      this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(320, 200);
      this.Name = "frmSelectUser";
      this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "PP30_COMPUTERPAD_FRM_ADDUSER_CAPTION";
      this.panelClient.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.panelCaption.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
