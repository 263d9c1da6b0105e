/*
 * Edits the data string of the remove-attachments action. A combo picks all, inline-only or
 * standard-only attachments, and an optional file filter narrows what is removed. The data is
 * pipe-separated tokens: "N" and "I" for the attachment kinds, and "F" plus a filter id, as in
 * "N|I|F12". SetData parses a string into the controls, GetData rebuilds the string and a
 * description from them, ValidateSelection checks the controls, and TranslateData rewrites filter
 * ids through a translation table. Most handlers show errors in an exception dialog instead of
 * throwing them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ucActRemoveAttach : ucBaseRuleDialog
  {
    private System.ComponentModel.Container components;
    private PictureBox picCaption;
    private PictureBox picCategory;
    private global::System.Windows.Forms.Panel panelOptionsTop;
    private global::System.Windows.Forms.Panel panel1;
    private global::System.Windows.Forms.Panel panelFilter;
    private global::System.Windows.Forms.Panel panel3;
    private global::System.Windows.Forms.Panel panel4;
    private global::Xceed.Editors.WinComboBox comboCheck;
    private global::Xceed.Editors.WinButton btnCheck;
    private global::System.Windows.Forms.Label lblType;
    private global::Xceed.Editors.WinCheckBox chkFilter;
    private global::Xceed.Editors.WinTextBox txtFilter;
    private global::Xceed.Editors.WinButton btnFilter;

    private IAction _action;
    /// <summary>
    /// Set by SetData and read by the filter button, so SetData has to run before the filter picker
    /// is opened.
    /// </summary>
    private IAlbeNixEmailComponent _component;

    public ucActRemoveAttach(IAction action)
    {
      try
      {
        InitializeComponent();
        FontUtils.UpdateFont(this);
        // Restores a saved control size; Dispose writes it back with SaveControlSize.
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        _action = action;

        lblType.Text = ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_LBLATTACHMENTTYPE");
        chkFilter.Text = ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_CHKONLYINFILTER");

        // Item order matters: indexes 0, 1 and 2 are the all, inline-only and standard-only
        // choices, which GetData writes as "N|I", "I" and "N".
        comboCheck.Items.Add(new object[] {
          ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ALLATTACHMANETS")});
        comboCheck.Items.Add(new object[] {
          ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_INLINEATTACHMENTSONLY")});
        comboCheck.Items.Add(new object[] {
          ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_STANDARDATTACHMENTSONLY")});
      }
      catch (Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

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
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// The hidden picture boxes in the layout serve only as sources for these two images.
    /// </summary>
    public override Image CaptionImage
    {
      get { return picCaption.Image; }
    }

    public override Image CategoryImage
    {
      get { return picCategory.Image; }
    }

    public override Size MinimumSize
    {
      get { return new Size(565, 220); }
    }

    public override void SetData(IAlbeNixEmailComponent component, string Data)
    {
      try
      {
        _component = component;

        // The controls are reset first, so anything missing from Data leaves the defaults: all
        // attachment types and no filter.
        comboCheck.SelectedIndex = 0;
        chkFilter.Checked = false;
        txtFilter.Text = "";
        txtFilter.Tag = null;

        if (Data.Length > 0)
        {
          string[] arr = Data.Split('|');
          foreach (string temp in arr)
          {
            switch (temp.Substring(0, 1))
            {
              // Only "F" tokens are handled in this loop. The rest of the token is the filter id,
              // and an id with no matching filter leaves the filter unchecked.
              case "F":
                using (TableFilter tblFilter = new TableFilter(component.Installation, 
                  component.Installation.AlbeNixComputer.Pipes.Configuration))
                {
                  IFilter itemFilter = tblFilter.GetFilterByID(Convert.ToInt32(temp.Substring(1)));
                  if (itemFilter != null)
                  {
                    chkFilter.Checked = true;
                    txtFilter.Text = itemFilter.Name;
                    // The filter object is kept in Tag, and GetData reads its Id from there.
                    txtFilter.Tag = itemFilter;
                  }
                }
                break;
            }
          }

          // The attachment kind depends on whether each letter appears anywhere in Data. Only "I"
          // selects inline, only "N" selects standard, and both or neither keep all types; for
          // example, "I|F3" selects inline-only.
          if (Data.IndexOf("I") != -1 && Data.IndexOf("N") == -1)
            comboCheck.SelectedIndex = 1;
          else if (Data.IndexOf("I") == -1 && Data.IndexOf("N") != -1)
            comboCheck.SelectedIndex = 2;
        }
      }
      catch (Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// For example, inline-only with filter 7 gives Data "I|F7". The description names only the
    /// attachment kind, not the filter.
    /// </summary>
    public override void GetData(out string Data, out string Description)
    {
      Data = "";
      Description = "";

      try
      {
        switch (comboCheck.SelectedIndex)
        {
          case 0:
            Data = "N|I";
            if (Description.Length > 0)
              Description += ",";
            Description += ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_DESCRIPTION_ANY");
            break;
          case 1:
            Data = "I";
            if (Description.Length > 0)
              Description += ",";
            Description += ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_DESCRIPTION_INLINE");
            break;
          case 2:
            Data = "N";
            if (Description.Length > 0)
              Description += ",";
            Description += ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_DESCRIPTION_NONINLINE");
            break;
        }

        // Expects Tag to hold an IFilter whenever the box is checked, which is what
        // ValidateSelection checks.
        if (chkFilter.Checked)
        {
          if (Data.Length > 0)
            Data += "|";
          Data += "F" + ((txtFilter.Tag as IFilter).Id).ToString();
        }
      }
      catch (Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// Returns false when no attachment kind is selected, or when the filter box is checked with no
    /// filter chosen. A message is shown only when ShowMessage is set, and after a shown exception
    /// the method returns true.
    /// </summary>
    public override bool ValidateSelection(bool ShowMessage)
    {
      try
      {
        if (comboCheck.SelectedIndex == -1)
        {
          if (ShowMessage)
            MessageBox.Show(base.FindForm(),
              ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_VALIDATION_NOOPTIONSPECIFIED"),
              ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }

        if (chkFilter.Checked && txtFilter.Tag == null)
        {
          if (ShowMessage)
            MessageBox.Show(base.FindForm(),
              ResourceUtils.GetString("PP4_RULES_FRMDELATTACHMENTS_VALIDATION_NOFILTERSPECIFIED"),
              ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }
      catch (Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }

      return true;
    }

    /// <summary>
    /// Rewrites filter tokens through the "PP4_FILTERS" map, copies every other token and drops
    /// empty ones. For example, "N|I|F5" with 5 mapped to 9 gives "N|I|F9". The method returns true
    /// in every case.
    /// </summary>
    public override bool TranslateData(IAdminFolder folder,
      Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
    {
      NewData = "";

      string searchKey = "PP4_FILTERS";

      string[] inputArray = OldData.Split('|');
      foreach (string temp in inputArray)
      {
        if (temp.Length <= 0)
          continue;

        string type = temp.Substring(0, 1);
        int id = 0;
        // Tokens such as "N" or "I" have nothing after the letter, so parsing fails and they are
        // copied unchanged.
        if (!int.TryParse(temp.Substring(1), out id))
        {
          if (NewData.Length > 0)
            NewData += "|";
          NewData += temp;
          continue;
        }

        if (type == "F" && id > 0)
        {
          // The table must contain the "PP4_FILTERS" key once a positive filter id appears,
          // because the indexer throws otherwise and nothing here catches it.
          Dictionary<int, int> currTranslation = TranslateIDs[searchKey];
          if (currTranslation.ContainsKey(id))
          {
            if (NewData.Length > 0)
              NewData += "|";
            NewData += type + currTranslation[id].ToString();
          }
          else
          {
            // An id with no entry in the map is kept as it was.
            if (NewData.Length > 0)
              NewData += "|";
            NewData += temp;
          }
        }
        else
        {
          if (NewData.Length > 0)
            NewData += "|";
          NewData += temp;
        }
      }

      return true;
    }

    private void ucActPriMove_Resize(object sender, System.EventArgs e)
    {
      try
      {
        // Keeps the type row near the vertical middle; at the minimum height of 220, the top
        // spacer is 70 pixels.
        panelOptionsTop.Height = (this.Height / 2) - 40;
      }
      catch (Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    private void chkFilter_CheckedChanged(object sender, System.EventArgs e)
    {
      // The filter row starts disabled in the layout and follows the checkbox from then on.
      panelFilter.Enabled = chkFilter.Checked;
    }

    /// <summary>
    /// Opens the file-filter picker with the current filter preselected, filling its list under a
    /// wait cursor. Text and Tag change only when the user confirms with OK.
    /// </summary>
    private void btnFilter_Click(object sender, System.EventArgs e)
    {
      using (frmSelectFilter frmPopup =
        new frmSelectFilter(_component.Installation, FilterTypeEnum.File))
      {
        using (new QuariTo.Common.SleepCursor(this.FindForm()))
        {
          frmPopup.FillList(null, txtFilter.Tag as IFilter);
        }
        if (frmPopup.ShowDialog(this.FindForm()) == DialogResult.OK)
        {
          txtFilter.Text = frmPopup.SelectedFilter.Name;
          txtFilter.Tag = frmPopup.SelectedFilter;
        }
      }
    }

    /// <summary>
    /// The combo's text area is read-only, so a click on it toggles the drop-down instead.
    /// </summary>
    private void comboCheck_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
    {
      comboCheck.DroppedDown = !comboCheck.DroppedDown;
    }

    #region Component Designer generated code

    /// <summary>
    /// Builds the layout from panels docked top-down: a spacer, the type row, a spacer, the filter
    /// checkbox and the filter row.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActRemoveAttach));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.picCategory = new System.Windows.Forms.PictureBox();
      this.panelOptionsTop = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panelFilter = new System.Windows.Forms.Panel();
      this.txtFilter = new Xceed.Editors.WinTextBox();
      this.btnFilter = new Xceed.Editors.WinButton();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.comboCheck = new Xceed.Editors.WinComboBox();
      this.btnCheck = new Xceed.Editors.WinButton();
      this.lblType = new System.Windows.Forms.Label();
      this.chkFilter = new Xceed.Editors.WinCheckBox();
      this.panelFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
      this.txtFilter.SuspendLayout();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboCheck)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).BeginInit();
      this.comboCheck.SuspendLayout();
      this.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(8, 112);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(20, 20);
      this.picCaption.TabIndex = 13;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // picCategory
      // 
      this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
      this.picCategory.Location = new System.Drawing.Point(32, 108);
      this.picCategory.Name = "picCategory";
      this.picCategory.Size = new System.Drawing.Size(20, 24);
      this.picCategory.TabIndex = 17;
      this.picCategory.TabStop = false;
      this.picCategory.Visible = false;
      // 
      // panelOptionsTop
      // 
      this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
      this.panelOptionsTop.Name = "panelOptionsTop";
      this.panelOptionsTop.Size = new System.Drawing.Size(448, 8);
      this.panelOptionsTop.TabIndex = 25;
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 28);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(448, 4);
      this.panel1.TabIndex = 29;
      // 
      // panelFilter
      // 
      this.panelFilter.Controls.Add(this.txtFilter);
      this.panelFilter.Controls.Add(this.panel3);
      this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelFilter.Enabled = false;
      this.panelFilter.Location = new System.Drawing.Point(0, 52);
      this.panelFilter.Name = "panelFilter";
      this.panelFilter.Size = new System.Drawing.Size(448, 21);
      this.panelFilter.TabIndex = 2;
      // 
      // txtFilter
      // 
      this.txtFilter.Controls.Add(this.txtFilter.TextBoxArea);
      this.txtFilter.Controls.Add(this.btnFilter);
      this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtFilter.DropDownButton = null;
      this.txtFilter.Location = new System.Drawing.Point(16, 0);
      this.txtFilter.Name = "txtFilter";
      this.txtFilter.Size = new System.Drawing.Size(432, 20);
      this.txtFilter.TabIndex = 35;
      // 
      // txtFilter.TextBoxArea
      // 
      this.txtFilter.TextBoxArea.Name = "";
      this.txtFilter.TextBoxArea.ReadOnly = true;
      this.txtFilter.TextBoxArea.TabIndex = 0;
      this.txtFilter.TextBoxArea.TabStop = false;
      this.txtFilter.UIStyle = Xceed.UI.UIStyle.Office2007Black;
      // 
      // btnFilter
      // 
      this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnFilter.Location = new System.Drawing.Point(406, 0);
      this.btnFilter.Name = "btnFilter";
      this.btnFilter.Size = new System.Drawing.Size(24, 18);
      this.btnFilter.TabIndex = 1;
      this.btnFilter.Text = "...";
      this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
      // 
      // panel3
      // 
      this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel3.Location = new System.Drawing.Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(16, 21);
      this.panel3.TabIndex = 34;
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.comboCheck);
      this.panel4.Controls.Add(this.lblType);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel4.Location = new System.Drawing.Point(0, 8);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(448, 20);
      this.panel4.TabIndex = 0;
      // 
      // comboCheck
      // 
      this.comboCheck.AllowFreeText = false;
      this.comboCheck.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      this.comboCheck.Controls.Add(this.comboCheck.TextBoxArea);
      this.comboCheck.Controls.Add(this.btnCheck);
      this.comboCheck.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboCheck.DropDownButton = this.btnCheck;
      this.comboCheck.DropDownControl.Size = new System.Drawing.Size(218, 48);
      this.comboCheck.DropDownControl.TabIndex = 0;
      this.comboCheck.DropDownResizable = false;
      this.comboCheck.Location = new System.Drawing.Point(268, 0);
      this.comboCheck.Name = "comboCheck";
      this.comboCheck.Size = new System.Drawing.Size(180, 20);
      this.comboCheck.TabIndex = 3;
      // 
      // comboCheck.TextBoxArea
      // 
      this.comboCheck.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboCheck.TextBoxArea.HideCaret = true;
      this.comboCheck.TextBoxArea.Name = "";
      this.comboCheck.TextBoxArea.ReadOnly = true;
      this.comboCheck.TextBoxArea.SelectOnFocus = true;
      this.comboCheck.TextBoxArea.TabIndex = 0;
      this.comboCheck.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboCheck_TextBoxArea_MouseDown);
      this.comboCheck.UIStyle = Xceed.UI.UIStyle.Office2007Black;
      // 
      // btnCheck
      // 
      this.btnCheck.BackColor = System.Drawing.SystemColors.Control;
      this.btnCheck.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Normal, Xceed.Editors.ButtonImageType.ResizableVCenteredArrow);
      this.btnCheck.CanSelect = false;
      this.btnCheck.CausesValidation = false;
      this.btnCheck.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnCheck.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnCheck.Location = new System.Drawing.Point(162, 0);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(16, 18);
      this.btnCheck.TabIndex = 1;
      // 
      // lblType
      // 
      this.lblType.Dock = System.Windows.Forms.DockStyle.Left;
      this.lblType.Location = new System.Drawing.Point(0, 0);
      this.lblType.Name = "lblType";
      this.lblType.Size = new System.Drawing.Size(300, 20);
      this.lblType.TabIndex = 37;
      this.lblType.Text = "Specify the types of attachments to remove:";
      this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chkFilter
      // 
      this.chkFilter.Checked = false;
      this.chkFilter.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkFilter.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkFilter.Location = new System.Drawing.Point(0, 32);
      this.chkFilter.Name = "chkFilter";
      this.chkFilter.Size = new System.Drawing.Size(448, 20);
      this.chkFilter.TabIndex = 1;
      this.chkFilter.Text = "filter";
      this.chkFilter.UIStyle = Xceed.UI.UIStyle.Office2007Black;
      this.chkFilter.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
      // 
      // ucActRemoveAttach
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelFilter);
      this.Controls.Add(this.chkFilter);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.panelOptionsTop);
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.picCategory);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucActRemoveAttach";
      this.Size = new System.Drawing.Size(448, 152);
      this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
      this.panelFilter.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
      this.txtFilter.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboCheck)).EndInit();
      this.comboCheck.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
