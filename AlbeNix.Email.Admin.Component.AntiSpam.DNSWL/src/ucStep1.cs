/*
 * A wizard page for the first of two steps in editing a DNS list entry: its host name, its scope
 * and a list of return values shown in a one-column grid. Init fills the controls from the shared
 * ItemDataList, and ValidateData writes them back to it, so values survive moving between steps.
 * LoadPropertyData instead reads an existing entry and its return values from the configuration
 * tables. SavePropertyData writes the entry first and then the return values. Each grid row
 * carries its IDnsblReturn in Tag. Removing a row only hides it and sets DeleteRecord, so hidden
 * rows stand for deletions that are still pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Editors;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step control whose overridden ucBaseWizard members are called by the hosting wizard.
	/// Every public entry point catches its own exceptions and shows them in frmException, so
	/// nothing propagates to the caller.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		/// <summary>
		/// Designer container for non-control components, released in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Label lblHost;
		private Panel panel1;
		private VisualGridElementStyle visualGridElementStyle2;
		private TextEditor textEditor1;
		private TextEditor textEditor2;
    private Label lblScope;
    private Panel panelScope;
    private Xceed.Editors.WinComboBox comboScope;
    private Xceed.Editors.WinButton btnScope;
    private Panel panel2;
    private Xceed.Editors.WinTextBox txtHost;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Grid.GridControl gridItems;
    private Xceed.Grid.Column colIPStart;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Label lblReturnValues;
    private Panel panel4;
    private Xceed.Editors.WinButton btnAdd;
    private Xceed.Editors.WinButton btnRemove;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.PictureBox picCaption;

	  /// <summary>
	  /// Builds the controls, applies the shared font and the stored control size, then replaces
	  /// the designer texts with localized strings.
	  /// </summary>
	  public ucStep1()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        lblScope.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_LBLSCOPE");
        // The order of these three items must match the numeric values of DnsblScopeEnum, because
        // Init and ValidateData convert between SelectedIndex and Scope with plain casts.
        comboScope.Items.Add(new object[1] { ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_COMBOSCOPE_ALL") });
        comboScope.Items.Add(new object[1] { ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_COMBOSCOPE_SENDER") });
        comboScope.Items.Add(new object[1] { ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_COMBOSCOPE_HEADER") });

        lblHost.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_LBLHOST");
        lblReturnValues.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_LBLRESULTS");
        this.colIPStart.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_COLRETURNVALUE");
        this.btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
        this.btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");
			}
			catch(Exception ex)
			{
        // A failure here is only reported, so the control is still created, possibly with some
        // texts left unlocalized.
        frmException f = new frmException(ex);
        f.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
          // The current size is stored before the components are released, pairing with
          // LoadControlSize in the constructor.
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          if(components != null)
				  {
					  components.Dispose();
				  }
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
        frmException f = new frmException(ex);
        f.ShowDialog();
			}
		}

    #region ucWizardBase Members

    /// <summary>
    /// Reports a fixed position of step 1 of 2, with Back disabled and Next enabled. The hidden
    /// picCaption only serves as the source of both images.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      StepIndex = 1;
      StepCount = 2;
      Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_TITLEDESC");
      InformationText = "";
      WizardImage = this.picCaption.Image;
      PropertiesImage = this.picCaption.Image;
      EnableBack = false;
      EnableNext = true;

      try
      {
        // With no object yet, the entry is new: both ids are -1, the scope is All, and host and
        // other texts are empty.
        if(this.ItemDataList.Object == null)
        {
          this.ItemDataList.Object = new TableDnsbl.Dnsbl(Folder.Installation,
            Folder,
            -1,
            -1,
            DnsblTypeEnum.Def_StopList,
            DnsblScopeEnum.All,
            "",
            "",
            true,
            true,
            "",
            "",
            true,
            new UserModification(Installation.User, System.DateTime.Now),
            new UserModification(Installation.User, System.DateTime.Now));
        }
        // A non-IDnsbl object makes this a null access, which is caught and reported below.
        txtHost.Text = (this.ItemDataList.Object as IDnsbl).Host;
        comboScope.SelectedIndex = (int)(this.ItemDataList.Object as IDnsbl).Scope;

        // "ITEMS" is the list stored by ValidateData, so returning to this step rebuilds the grid
        // from the previous edits. Each element must be an IDnsblReturn, or the foreach cast
        // throws.
        if(this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
        {
          foreach(IDnsblReturn dnsblReturn in (List<object>)this.ItemDataList.AdditionalObjects["ITEMS"])
          {
            DataRow r = this.gridItems.DataRows.AddNew();
            // A return value of type Any shows a localized text instead of an address mask.
            r.Cells["RETVAL"].Value = dnsblReturn.Type == DnsblReturnTypeEnum.Any ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : dnsblReturn.IpMask.ToString();
            r.Tag = dnsblReturn;
            // The row is only added to the grid once EndEdit commits it.
            r.EndEdit();
          }
        }
      }
      catch(Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
    }

    /// <summary>
    /// Copies the controls into the shared object before checking anything, so the edits are kept
    /// even when validation fails. Leading dots are trimmed from the stored host, for example
    /// "..dnswl.test" becomes "dnswl.test", while the checks below read the text box as typed.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        (this.ItemDataList.Object as IDnsbl).Host = txtHost.Text.TrimStart(".".ToCharArray());
        (this.ItemDataList.Object as IDnsbl).Scope = ((DnsblScopeEnum)this.comboScope.SelectedIndex);
        // Any earlier list is removed first, so the key always holds the latest rows.
        if(this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
          this.ItemDataList.AdditionalObjects.Remove("ITEMS");
        this.ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

        // An empty host always fails, with or without a message.
        if(this.txtHost.Text.Length == 0)
        {
          if(ShowMessages)
            MessageBox.Show(this,
              ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_VALIDATION_NOHOSTSPECIFIED"),
              ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);
          return false;
        }

        // A host without any dot, such as "localhost", only asks for confirmation. Answering Yes
        // accepts it, and with ShowMessages false it passes without a prompt.
        if(this.txtHost.Text.IndexOf(".") == -1)
        {
          if(ShowMessages)
            if(MessageBox.Show(this,
              ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_VALIDATION_HOSTINVALID", txtHost.Text),
              ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Question) == DialogResult.No)  return false;
        }

        // Hidden rows are removed values; GetAllRowsColumn skips them, so only visible rows
        // count here.
        if(XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
        {
          if(ShowMessages)
            MessageBox.Show(this,
              ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_VALIDATION_NORETURNVALUESPECIFIED"),
              ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);
          return false;
        }
      }
      catch(Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }

      return true;
    }

    /// <summary>
    /// Always hands over a new ucStep2 and returns null only if that constructor throws.
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        return new ucStep2();
      }
      catch(Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
      return null;
    }

    /// <summary>
    /// Used when an existing entry is edited. It sets the object and its timestamps, then adds one
    /// row per stored return value, read through the configuration pipe.
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        using(ProgressForm progress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          this.ItemDataList.Object = (IDnsbl)Item;
          this.ItemDataList.Created = (Item as IDnsbl).Created;
          this.ItemDataList.LastModified = (Item as IDnsbl).LastModified;

          using(TableDnsblReturn tableReturns = new TableDnsblReturn(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            foreach(IDnsblReturn retVal in tableReturns.DnsblReturns((IDnsbl)Item))
            {
              DataRow r = this.gridItems.DataRows.AddNew();
              // A type other than Any or Specified leaves the cell empty, but the row is still
              // added and tagged.
              switch(retVal.Type)
              {
                case DnsblReturnTypeEnum.Any:
                  r.Cells["RETVAL"].Value = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT");
                  break;
                case DnsblReturnTypeEnum.Specified:
                  r.Cells["RETVAL"].Value = retVal.IpMask.ToString();
                  break;
              }
              r.Tag = retVal;
              r.EndEdit();
            }
          }
        }
      }
      catch(Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// The entry is written first. If that write fails, the progress form is hidden so that it does
    /// not cover the error box, and no return values are touched.
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        using(ProgressForm progress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          using(TableDnsbl tableDnsbl = new TableDnsbl(Installation,
            Installation.AlbeNixComputer.Pipes.Configuration))
          {
            if(!tableDnsbl.UpdateDnsbl(Installation.User, (IDnsbl)this.ItemDataList.Object))
            {
              progress.Hide();
              MessageBox.Show(this.FindForm(),
                ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write dnsbl entry"),
                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
              return false;
            }
          }

          using(TableDnsblReturn tableReturns = new TableDnsblReturn(
            Installation,
            Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // The progress range equals the total row count, hidden rows included, because
            // StepStatus runs once for every row.
            progress.ShowStatus(this.gridItems.DataRows.Count);
            foreach(Xceed.Grid.DataRow r in this.gridItems.DataRows)
            {
              IDnsblReturn ret = (IDnsblReturn)r.Tag;

              // The order of these checks matters. A hidden row flagged DeleteRecord is deleted, a
              // visible new row is inserted, and a visible changed row is updated. For Any values
              // the mask is null, so both addresses are passed as null. Rows that match none of
              // these cases are left unchanged.
              if(ret.DeleteRecord && !r.Visible)
                tableReturns.DeleteDnsblReturn(ret);
              else if(ret.NewRecord && r.Visible)
                tableReturns.AddDnsblReturn(
                  this.Installation.User,
                  (IDnsbl)this.ItemDataList.Object,
                  ret.Type,
                  (ret.IpMask != null) ? ret.IpMask.IpAddress1 : null,
                  (ret.IpMask != null) ? ret.IpMask.IpAddress2 : null,
                  null);
              else if(ret.ChangedRecord && r.Visible)
                tableReturns.UpdateDnsblReturn(
                  this.Installation.User,
                  ret);
              progress.StepStatus();
            }
          }
        }
      }
      catch(Exception ex)
      {
        frmException f = new frmException(ex);
        f.ShowDialog();
        // Unlike the other overrides, an exception here makes the method return false.
        return false;
      }

      return true;
    }

    #endregion

    /// <summary>
    /// The text area is read-only, so a click on it toggles the drop-down list instead.
    /// </summary>
    private void comboScope_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
    {
      comboScope.DroppedDown = !comboScope.DroppedDown;
    }

    private void comboScope_SizeChanged(object sender, EventArgs e)
    {
      // Keeps the drop-down as wide as the combo while keeping its own height.
      comboScope.DropDownSize = new Size(comboScope.Width, comboScope.DropDownSize.Height);
    }

    private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
    {
      // Remove is enabled only while a row is selected.
      btnRemove.Enabled = this.gridItems.SelectedRows.Count > 0;
    }

    /// <summary>
    /// The dialog reopens after each duplicate, so the user can correct the value. Cancel ends the
    /// loop, and the first accepted non-duplicate adds exactly one row.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      using(frmDNSBLReturnValue frmRetVal = new frmDNSBLReturnValue(this.Installation, (IDnsbl)this.ItemDataList.Object, false))
      {
        while(frmRetVal.ShowDialog(this) == DialogResult.OK)
        {
          bool alreadyExists = false;
          foreach(Xceed.Grid.DataRow r in this.gridItems.DataRows)
          {
            // Only visible rows count. Two Any values clash, and two Specified values clash when
            // their IpAddress1 is equal, even if IpAddress2 differs.
            if(r.Visible &&
              (((r.Tag as IDnsblReturn).Type == DnsblReturnTypeEnum.Any &&
              frmRetVal.DnsblReturn.Type == DnsblReturnTypeEnum.Any) ||
              ((r.Tag as IDnsblReturn).Type == DnsblReturnTypeEnum.Specified &&
              frmRetVal.DnsblReturn.Type == DnsblReturnTypeEnum.Specified &&
              (r.Tag as IDnsblReturn).IpMask.IpAddress1.Equals(frmRetVal.DnsblReturn.IpMask.IpAddress1))))
            {
              MessageBox.Show(this,
                ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_VALIDATION_RETURNVALUEALREADYEXISTS",
                frmRetVal.DnsblReturn.Type == DnsblReturnTypeEnum.Any ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frmRetVal.DnsblReturn.IpMask.IpAddress1.ToString()),
                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

              alreadyExists = true;
              break;
            }
          }
          if(alreadyExists)
            continue;

          Xceed.Grid.DataRow row = this.gridItems.DataRows.AddNew();
          row.Cells["RETVAL"].Value = frmRetVal.DnsblReturn.Type == DnsblReturnTypeEnum.Any ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frmRetVal.DnsblReturn.IpMask.ToString();
          // SavePropertyData later reads this object's flags to decide whether the value is
          // inserted.
          row.Tag = frmRetVal.DnsblReturn;
          row.EndEdit();
          break;
        }
      }
    }

    /// <summary>
    /// Acts only on the first selected row. The grid allows a single selection, so that is the only
    /// one.
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      if(this.gridItems.SelectedRows.Count > 0)
      {
        Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];

        if(MessageBox.Show(
          this,
          ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_STEP1_CONFIRM_DELETERETURNVALUE", selectedRow.Cells["RETVAL"].Value.ToString()),
          ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
          MessageBoxButtons.YesNo,
          MessageBoxIcon.Question) == DialogResult.Yes)
        {
          // The row is hidden instead of removed so that SavePropertyData can still find it and
          // delete the stored record. The duplicate check and the validation count both skip it.
          selectedRow.Visible = false;
          (selectedRow.Tag as IDnsblReturn).DeleteRecord = true;
        }
      }
    }

    #region Component Designer generated code
		/// <summary>
		/// Docked controls are laid out in reverse order of Controls.Add. So lblScope, added last,
		/// sits at the top, panel4 takes the bottom, and winPanel1, added first with Fill, gets the
		/// remaining space.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
      this.lblHost = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
      this.txtHost = new Xceed.Editors.WinTextBox();
      this.lblScope = new System.Windows.Forms.Label();
      this.panelScope = new System.Windows.Forms.Panel();
      this.comboScope = new Xceed.Editors.WinComboBox();
      this.btnScope = new Xceed.Editors.WinButton();
      this.panel2 = new System.Windows.Forms.Panel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.gridItems = new Xceed.Grid.GridControl();
      this.colIPStart = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.lblReturnValues = new System.Windows.Forms.Label();
      this.panel4 = new System.Windows.Forms.Panel();
      this.btnAdd = new Xceed.Editors.WinButton();
      this.btnRemove = new Xceed.Editors.WinButton();
      this.panel5 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtHost)).BeginInit();
      this.panelScope.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboScope)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboScope.DropDownControl)).BeginInit();
      this.comboScope.SuspendLayout();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.panel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblHost
      // 
      this.lblHost.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblHost.Location = new System.Drawing.Point(0, 40);
      this.lblHost.Name = "lblHost";
      this.lblHost.Size = new System.Drawing.Size(560, 16);
      this.lblHost.TabIndex = 9;
      this.lblHost.Text = "host:";
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 36);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(560, 4);
      this.panel1.TabIndex = 11;
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(24, 0);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 8;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // textEditor1.TemplateControl
      // 
      this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
      this.textEditor1.TemplateControl.DropDownButton = null;
      this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor1.TemplateControl.Name = "";
      this.textEditor1.TemplateControl.TabIndex = 0;
      this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // textEditor2.TemplateControl
      // 
      this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
      this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
      this.textEditor2.TemplateControl.DropDownButton = null;
      this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.textEditor2.TemplateControl.Name = "";
      this.textEditor2.TemplateControl.TabIndex = 0;
      this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
      // 
      // txtHost
      // 
      this.txtHost.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtHost.DropDownButton = null;
      this.txtHost.Location = new System.Drawing.Point(0, 56);
      this.txtHost.Name = "txtHost";
      this.txtHost.Size = new System.Drawing.Size(560, 20);
      this.txtHost.TabIndex = 1;
      // 
      // txtHost.TextBoxArea
      // 
      this.txtHost.TextBoxArea.Name = "";
      this.txtHost.TextBoxArea.SelectOnFocus = true;
      this.txtHost.TextBoxArea.TabIndex = 0;
      this.txtHost.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // lblScope
      // 
      this.lblScope.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblScope.Location = new System.Drawing.Point(0, 0);
      this.lblScope.Name = "lblScope";
      this.lblScope.Size = new System.Drawing.Size(560, 16);
      this.lblScope.TabIndex = 13;
      this.lblScope.Text = "scope:";
      // 
      // panelScope
      // 
      this.panelScope.Controls.Add(this.comboScope);
      this.panelScope.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelScope.Location = new System.Drawing.Point(0, 16);
      this.panelScope.Name = "panelScope";
      this.panelScope.Size = new System.Drawing.Size(560, 20);
      this.panelScope.TabIndex = 0;
      // 
      // comboScope
      // 
      this.comboScope.AllowFreeText = false;
      this.comboScope.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      this.comboScope.Controls.Add(this.btnScope);
      this.comboScope.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboScope.DropDownButton = this.btnScope;
      // 
      // comboScope.DropDownControl
      // 
      this.comboScope.DropDownControl.Size = new System.Drawing.Size(438, 48);
      this.comboScope.DropDownControl.TabIndex = 0;
      this.comboScope.DropDownResizable = false;
      this.comboScope.Location = new System.Drawing.Point(0, 0);
      this.comboScope.Name = "comboScope";
      this.comboScope.Size = new System.Drawing.Size(560, 20);
      this.comboScope.TabIndex = 15;
      // 
      // comboScope.TextBoxArea
      // 
      this.comboScope.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboScope.TextBoxArea.HideCaret = true;
      this.comboScope.TextBoxArea.Name = "";
      this.comboScope.TextBoxArea.ReadOnly = true;
      this.comboScope.TextBoxArea.SelectOnFocus = true;
      this.comboScope.TextBoxArea.TabIndex = 0;
      this.comboScope.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboScope_TextBoxArea_MouseDown);
      this.comboScope.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.comboScope.SizeChanged += new System.EventHandler(this.comboScope_SizeChanged);
      // 
      // btnScope
      // 
      this.btnScope.BackColor = System.Drawing.SystemColors.Control;
      this.btnScope.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.SolidColor, Xceed.Editors.ButtonImageType.DropDown);
      this.btnScope.CanSelect = false;
      this.btnScope.CausesValidation = false;
      this.btnScope.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnScope.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnScope.Location = new System.Drawing.Point(542, 0);
      this.btnScope.Name = "btnScope";
      this.btnScope.Size = new System.Drawing.Size(16, 18);
      this.btnScope.TabIndex = 1;
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 76);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(560, 4);
      this.panel2.TabIndex = 15;
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 96);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(560, 176);
      this.winPanel1.TabIndex = 16;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // gridItems
      // 
      this.gridItems.AllowCellNavigation = false;
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colIPStart);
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
      this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
      this.gridItems.Size = new System.Drawing.Size(558, 174);
      this.gridItems.TabIndex = 9;
      this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
      // 
      // colIPStart
      // 
      this.colIPStart.VisibleIndex = 0;
      this.colIPStart.Width = 200;
      this.colIPStart.Initialize("RETVAL", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Height = 17;
      this.celldataRowTemplate1column1.Initialize("RETVAL");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Height = 16;
      this.cellcolumnManagerRow1column1.Initialize("RETVAL");
      // 
      // lblReturnValues
      // 
      this.lblReturnValues.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblReturnValues.Location = new System.Drawing.Point(0, 80);
      this.lblReturnValues.Name = "lblReturnValues";
      this.lblReturnValues.Size = new System.Drawing.Size(560, 16);
      this.lblReturnValues.TabIndex = 17;
      this.lblReturnValues.Text = "return values:";
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.btnAdd);
      this.panel4.Controls.Add(this.btnRemove);
      this.panel4.Controls.Add(this.panel5);
      this.panel4.Controls.Add(this.picCaption);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel4.Location = new System.Drawing.Point(0, 272);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(560, 26);
      this.panel4.TabIndex = 21;
      // 
      // btnAdd
      // 
      this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnAdd.Location = new System.Drawing.Point(376, 2);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(92, 24);
      this.btnAdd.TabIndex = 1;
      this.btnAdd.Text = "add";
      this.btnAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnRemove.Enabled = false;
      this.btnRemove.Location = new System.Drawing.Point(468, 2);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(92, 24);
      this.btnRemove.TabIndex = 2;
      this.btnRemove.Text = "remove";
      this.btnRemove.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // panel5
      // 
      this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel5.Location = new System.Drawing.Point(0, 0);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(560, 2);
      this.panel5.TabIndex = 0;
      // 
      // ucStep1
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.lblReturnValues);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.txtHost);
      this.Controls.Add(this.lblHost);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panelScope);
      this.Controls.Add(this.lblScope);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStep1";
      this.Size = new System.Drawing.Size(560, 298);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtHost)).EndInit();
      this.panelScope.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboScope.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboScope)).EndInit();
      this.comboScope.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.panel4.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion

	}
}
