/*
 * Lets a rule editor set up an action that pairs a text template with a position, either prepend
 * or append, and stores both as a single data string. ActAddTag describes the action to the rule
 * framework and lazily builds the ucActAddTag control, passing itself in. SetData parses the
 * stored string into the position combo and template box, and GetData rebuilds the string from
 * them. UpdateDataDescription runs SetData and then GetData to refresh the action's data and its
 * readable description. TranslateData rewrites template IDs inside stored strings when IDs are
 * remapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Component
{

  /// <summary>
  /// Summary description for ucActAddTag.
  /// </summary>
  public class ucActAddTag : ucBaseRuleDialog
  {
    /// <summary>
    /// Hidden picture boxes that only hold the caption and category images loaded from resources,
    /// exposed through CaptionImage and CategoryImage.
    /// </summary>
    private PictureBox picCaption;
    private PictureBox picCategory;
    private Panel panelOptionsTop;
    private Panel panel1;
    private Label lblPosition;
    private Label lblTag;
    private WinComboBox comboPosition;
    private WinButton btnComboPosition;
    private WinTextBox txtTemplate;
    private WinButton btnTemplate;
    private Panel panel2;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Kept from the constructor but not read by any code shown here.
    /// </summary>
    private IAction _action = null;
    /// <summary>
    /// Set by SetData and later used by btnTemplate_Click, so SetData must run before the browse
    /// button is used.
    /// </summary>
    private IAlbeNixEmailComponent _component = null;

    public ucActAddTag(IAction action)
    {   
      // Failures during setup are shown in an exception dialog instead of propagating to the
      // caller that creates the control.
      try
      {
      InitializeComponent();
      FontUtils.UpdateFont(this);
      // Restores a saved control size; Dispose saves it again through SaveControlSize.
      LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

      this._action = action;

      lblTag.Text = ResourceUtils.GetString("PP4_RULES_FRMADDTAG_LBLTAG");
      btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");

      lblPosition.Text = ResourceUtils.GetString("PP4_RULES_FRMADDTAG_LBLPOSITION");
      // Prepend is added first and append second, so index 0 means 'P' and index 1 means 'A' in
      // SetData and GetData.
      comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDTAG_POSITION_PREPEND"));
      comboPosition.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMADDTAG_POSITION_APPEND"));
    }
    catch(System.Exception exc)
    {
      frmException ex = new frmException(exc);
      ex.ShowDialog();
    }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
      {
        // The size is saved before the components are disposed, while the control still has its
        // final dimensions.
        LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    catch(System.Exception exc)
    {
      frmException err = new frmException(exc);
      err.ShowDialog();
    }
    }

    public override System.Drawing.Image CaptionImage
    {
      get
      {
        return this.picCaption.Image;
      }
    }
    public override System.Drawing.Image CategoryImage
    {
      get
      {
        return this.picCategory.Image;
      }
    }
    public override System.Drawing.Size MinimumSize
    {
      get
      {
        // A fixed lower bound. At this height the resize handler makes the top spacer panel 220 /
        // 2 - 35 = 75 pixels tall.
        return new System.Drawing.Size(450, 220);
      }
    }

    /// <summary>
    /// Data is a position letter followed by a template ID, for example "P42" for prepend with
    /// template 42. Empty Data leaves no template and selects prepend.
    /// </summary>
    public override void SetData(IAlbeNixEmailComponent component, string Data)
    {
      try
      {
        _component = component;

        // Clears any earlier template first, so a failed lookup leaves the box empty and Tag null,
        // which ValidateSelection then rejects.
        txtTemplate.Text = "";
        txtTemplate.Tag = null;
        comboPosition.SelectedIndex = 0;

        if(Data.Length > 0)
        {
          // Only 'P' selects prepend. Any other first character, not just 'A', selects append.
          if(Data[0] == 'P')
          {
            comboPosition.SelectedIndex = 0;
          }
          else
          {
            comboPosition.SelectedIndex = 1;
          }

          // The template table is opened for this one lookup and disposed at the end of the using
          // block.
          using(TableTemplate table = new TableTemplate(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // A non-numeric remainder makes Convert.ToInt32 throw; the catch then shows the error
            // dialog and the controls stay cleared.
            ITemplate template = table.GetTemplateByID(Convert.ToInt32(Data.Substring(1)));

            if(template != null)
            {
              txtTemplate.Text = template.Name;
              txtTemplate.Tag = template;
            }
          }
        }
      }
      catch(System.Exception exc)
      {
        frmException ex = new frmException(exc);
        ex.ShowDialog();
      }
    }

    public override void GetData(out string Data, out string Description)
    {
      Data = "";
      Description = "";
      try
      {
        // Rebuilds the format that SetData reads. For example, index 1 with template ID 7 gives
        // "A7".
        if(comboPosition.SelectedIndex == 0)
        {
          Data = "P"; 
        }
        else
        {
          Data = "A"; 
        }
        // With no template in Tag, the cast yields null and reading Id throws, so the catch
        // returns empty Data and Description.
        Data = Data + ((txtTemplate.Tag as ITemplate).Id).ToString();

        Description = txtTemplate.Text;
      }
      catch(System.Exception exc)
      {
        Data = "";
        Description = "";
        frmException ex = new frmException(exc);
        ex.ShowDialog();
      }
    }

    public override bool ValidateSelection(bool ShowMessage)
    {
      try
      {
        // The template is checked before the position, so when both are missing only the template
        // message appears.
        if(txtTemplate.Tag == null)
        {
          if(ShowMessage)
          {
            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDTAG_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;          
        }
        if(comboPosition.SelectedIndex == -1)
        {
          if(ShowMessage)
          {
            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDTAG_VALIDATION_NOPOSITIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
      }
      catch(System.Exception exc)
      {
        frmException ex = new frmException(exc);
        ex.ShowDialog();
      }
      return true;
    }
    /// <summary>
    /// Remaps template IDs in a '|'-separated list of letter-plus-ID items, using the
    /// "PP4_TEMPLATES" entry of TranslateIDs. Example: "P12|A7" with 12→30 in the map gives
    /// "P30|A7"; item 7 has no mapping and is copied as is.
    /// </summary>
    public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
    {
      NewData = "";
      string key = "PP4_TEMPLATES";
      int newid;

      foreach(string bit in OldData.Split('|'))
      {
        // Empty items, such as those from "||" or a trailing '|', are dropped rather than copied.
        if(bit.Length > 0)
        {
          newid = 0;
          int oldId = 0;
          // Items whose remainder does not parse, or parses to zero or less, are kept unchanged.
          if(int.TryParse(bit.Substring(1), out oldId) && oldId > 0)
          {
            if(TranslateIDs[key].ContainsKey(oldId))
            {
              newid = TranslateIDs[key][oldId];

              if (NewData.Length > 0)
              {
                NewData += '|';
              }
              // Keeps the original position letter and swaps only the numeric ID.
              NewData = NewData + bit.Substring(0, 1) + newid.ToString();
            }
            else
            {
              if (NewData.Length > 0)
              {
                NewData += '|';
              }
              NewData = NewData + bit;
            }
          }
          else
          {
            if (NewData.Length > 0)
            {
              NewData += '|';
            }
            NewData = NewData + bit;
          }
        }
      }
      // Always reports success; unmapped items pass through unchanged rather than failing.
      return true;
    }

    private void ucActPriMove_Resize(object sender, EventArgs e)
    {
      try
      {
        // Keeps the top spacer at half the height minus 35. For example, the designer height of
        // 140 gives 35.
        this.panelOptionsTop.Height = (this.Height / 2) - 35;
      }
      catch(System.Exception exc)
      {
        frmException ex = new frmException(exc);
        ex.ShowDialog();
      }
    }

    private void btnTemplate_Click(object sender, EventArgs e)
    {
      using(frmSelectTemplate dlg = new frmSelectTemplate(_component.Installation, TemplateTypeEnum.Text))
      {
        // Passes the current template so the selection dialog can start on it. Only an OK result
        // replaces Text and Tag.
        dlg.FillList(null, txtTemplate.Tag as ITemplate);

        if(dlg.ShowDialog(this) == DialogResult.OK)
        {
          this.txtTemplate.Text = dlg.SelectedTemplate.Name;
          this.txtTemplate.Tag = dlg.SelectedTemplate;
        }
      } // using
    }

    private void comboPosition_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
    {
      // The text area is read-only with a hidden caret, so a click on it toggles the drop-down
      // list in place of typing.
      this.comboPosition.DroppedDown = !this.comboPosition.DroppedDown;    
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActAddTag));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.picCategory = new System.Windows.Forms.PictureBox();
      this.panelOptionsTop = new System.Windows.Forms.Panel();
      this.lblPosition = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.comboPosition = new Xceed.Editors.WinComboBox();
      this.btnComboPosition = new Xceed.Editors.WinButton();
      this.txtTemplate = new Xceed.Editors.WinTextBox();
      this.btnTemplate = new Xceed.Editors.WinButton();
      this.lblTag = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition.DropDownControl)).BeginInit();
      this.comboPosition.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
      this.txtTemplate.SuspendLayout();
      this.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(36, 112);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(20, 20);
      this.picCaption.TabIndex = 13;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // picCategory
      // 
      this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
      this.picCategory.Location = new System.Drawing.Point(8, 112);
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
      this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
      this.panelOptionsTop.TabIndex = 22;
      // 
      // lblPosition
      // 
      this.lblPosition.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblPosition.Location = new System.Drawing.Point(0, 55);
      this.lblPosition.Name = "lblPosition";
      this.lblPosition.Size = new System.Drawing.Size(368, 15);
      this.lblPosition.TabIndex = 25;
      this.lblPosition.Text = "position:";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.comboPosition);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 70);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(368, 21);
      this.panel1.TabIndex = 26;
      // 
      // comboPosition
      // 
      this.comboPosition.AllowFreeText = false;
      this.comboPosition.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      
      this.comboPosition.Controls.Add(this.comboPosition.TextBoxArea);
      this.comboPosition.Controls.Add(this.btnComboPosition);
      this.comboPosition.Dock = System.Windows.Forms.DockStyle.Left;
      this.comboPosition.DropDownButton = this.btnComboPosition;
      
      this.comboPosition.DropDownControl.Size = new System.Drawing.Size(110, 32);
      this.comboPosition.DropDownControl.TabIndex = 0;
      
      this.comboPosition.DropDownResizable = false;
      this.comboPosition.Location = new System.Drawing.Point(0, 0);
      this.comboPosition.Name = "comboPosition";
      
      this.comboPosition.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboPosition.TextBoxArea.HideCaret = true;
      this.comboPosition.TextBoxArea.Name = "";
      this.comboPosition.TextBoxArea.ReadOnly = true;
      this.comboPosition.TextBoxArea.SelectOnFocus = true;
      this.comboPosition.TextBoxArea.TabIndex = 0;
      this.comboPosition.TextBoxArea.MouseDown += new MouseEventHandler(this.comboPosition_TextBoxArea_MouseDown);
      
      this.comboPosition.Size = new System.Drawing.Size(112, 21);
      this.comboPosition.TabIndex = 1;
      this.comboPosition.UIStyle = Xceed.UI.UIStyle.OfficeXP;
      // 
      // btnComboPosition
      // 
      this.btnComboPosition.BackColor = System.Drawing.SystemColors.Control;
      this.btnComboPosition.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.OfficeXP, Xceed.Editors.ButtonImageType.ComboBoxArrow);
      this.btnComboPosition.CanSelect = false;
      this.btnComboPosition.CausesValidation = false;
      this.btnComboPosition.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnComboPosition.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnComboPosition.Location = new System.Drawing.Point(94, 0);
      this.btnComboPosition.Name = "btnComboPosition";
      this.btnComboPosition.Size = new System.Drawing.Size(16, 19);
      this.btnComboPosition.TabIndex = 1;
      // 
      // txtTemplate
      // 
      this.txtTemplate.Controls.Add(this.txtTemplate.TextBoxArea);
      this.txtTemplate.Controls.Add(this.btnTemplate);
      this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtTemplate.DropDownButton = null;
      this.txtTemplate.Location = new System.Drawing.Point(0, 31);
      this.txtTemplate.Name = "txtTemplate";
      this.txtTemplate.TextBoxArea.Name = "";
      this.txtTemplate.TextBoxArea.ReadOnly = true;
      this.txtTemplate.TextBoxArea.TabIndex = 0;
      this.txtTemplate.TextBoxArea.TabStop = false;
      
      this.txtTemplate.Size = new System.Drawing.Size(368, 20);
      this.txtTemplate.TabIndex = 0;
      this.txtTemplate.UIStyle = Xceed.UI.UIStyle.OfficeXP;
      // 
      // btnTemplate
      // 
      this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnTemplate.Location = new System.Drawing.Point(342, 0);
      this.btnTemplate.Name = "btnTemplate";
      this.btnTemplate.Size = new System.Drawing.Size(24, 18);
      this.btnTemplate.TabIndex = 1;
      this.btnTemplate.Text = "...";
      this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
      // 
      // lblTag
      // 
      this.lblTag.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblTag.Location = new System.Drawing.Point(0, 16);
      this.lblTag.Name = "lblTag";
      this.lblTag.Size = new System.Drawing.Size(368, 15);
      this.lblTag.TabIndex = 28;
      this.lblTag.Text = "tag:";
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 51);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(368, 4);
      this.panel2.TabIndex = 29;
      // 
      // ucActAddTag
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.lblPosition);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.txtTemplate);
      this.Controls.Add(this.lblTag);
      this.Controls.Add(this.picCategory);
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.panelOptionsTop);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucActAddTag";
      this.Size = new System.Drawing.Size(368, 140);
      this.Resize += new EventHandler(this.ucActPriMove_Resize);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboPosition)).EndInit();
      this.comboPosition.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
      this.txtTemplate.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

  }

	/// <summary>
	/// Describes the add-tag rule action to the rule framework: its labels, ordering, licence
	/// check, selection state and stored data, plus a lazily built editing control.
	/// </summary>
	public class ActAddTag: IAction
  {
    #region Private Fields
    private IAlbeNixEmailComponent _component = null;

    /// <summary>
    /// Computed once in the constructor, so a later licence change has no effect on this instance.
    /// </summary>
    private bool _LicenseIsValid = false;
    /// <summary>
    /// Holds the starting order so that ResetSelection can undo any OrderId set while the action
    /// was selected.
    /// </summary>
    private int _defOrderId;
    private int _orderId;
    private string _category;
    private RuleSecondaryActionEnum _constant;
    private string _name;
    private string _description;
    private bool _selected;
    private string _data;
    private string _dataDescription;
    private string _unselectedDescription;
    private string _selectedDescription;
    private bool _needData;
    private UserControl _ruleDialog;
    #endregion

    #region Construction
    public ActAddTag(IAlbeNixEmailComponent component)
    {
      this._component = component;

      // Valid only for the four application types listed here; any other licence type makes
      // LicenseIsValid false.
      this._LicenseIsValid = ((this._component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixGateway)
        || (this._component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixPlus)
        || (this._component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixServer)
        || (this._component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEnterprise));

      this._orderId = 11;
      this._defOrderId = this._orderId;
      this._category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
      this._constant = RuleSecondaryActionEnum.Addtag;
      this._name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTAG_NAME");
      this._description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTAG_DESC");
      this._unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTAG_UNSELECTED_DESC");
      this._selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTAG_SELECTED_DESC");
      this._needData = true;
      this._ruleDialog = null;
      // Starts unselected, with empty data and the default order of 11.
      this.ResetSelection();
    }
    #endregion

    #region IAction

    public bool RuleTypeIsValid(RuleTypeEnum type)
    {
      // Only all-mail, inbound and outbound rules can use this action.
      return (type == RuleTypeEnum.AllMail) || (type == RuleTypeEnum.Inbound) || (type == RuleTypeEnum.Outbound);
    }

    /// <summary>
    /// Return the form that is appropriate for this action.
    /// </summary>
    public UserControl RuleDialog
    {
      get
      {
        // Created on first access and then reused, so SetData and GetData in UpdateDataDescription
        // act on the same control.
        if(this._ruleDialog == null)
        {
          this._ruleDialog = new ucActAddTag(this);
        }

        return this._ruleDialog;
      }
    }
    /// <summary>
    /// Returns the order the action was selected relative to other actions.  The lowest (first) is the one that was selected first.
    /// </summary>
    public int OrderId
    {
      get
      {
        return this._orderId;
      }
      set
      {
        this._orderId = value;
      }
    }
    /// <summary>
    /// Returns the default order of this action.
    /// </summary>
    public int DefaultOrderId
    {
      get
      {
        return this._defOrderId;
      }
    }
    /// <summary>
    /// Determines whether or not the current license can use this component.
    /// </summary>
    public bool LicenseIsValid
    {
      get
      {
        return this._LicenseIsValid;
      }
    }
    /// <summary>
    /// Returns the category of this action (Block, Accept, ModifyMessage, Notify, etc).
    /// </summary>
    public string Category
    {
      get
      {
        return this._category;
      }
    }
    /// <summary>
    /// Returns the unique action constant associated with this action.
    /// </summary>
    public RuleSecondaryActionEnum Constant
    {
      get
      {
        return this._constant;
      }
    }
    /// <summary>
    /// Returns the title of this action, as described to the user.
    /// </summary>
    public string Name
    {
      get
      {
        return this._name;
      }
    }
    /// <summary>
    /// Returns a description of this action to the user.
    /// </summary>
    public string Description
    {
      get
      {
        return this._description;
      }
    }
    /// <summary>
    /// Determines whether or not this action is selected.
    /// </summary>
    public bool Selected
    {
      get
      {
        return this._selected;
      }
      set
      {
        this._selected = value;
      }
    }
    public bool HasData
    {
      get
      {
        // Empty and null data both count as having no data; ResetSelection sets it to empty.
        return !string.IsNullOrEmpty(this._data);
      }
    }
    /// <summary>
    /// Return the data associated with this action.
    /// </summary>
    public string Data
    {
      get
      {
        return this._data;
      }
      set
      {
        this._data = value;
      }
    }
    /// <summary>
    /// Return a descriptive form of the data associated with this action.
    /// </summary>
    public string DataDescription
    {
      get
      {
        return this._dataDescription;
      }
      set
      {
        this._dataDescription = value;
      }
    }
    /// <summary>
    /// The description to display when the Action is not selected.
    /// </summary>
    public string UnselectedDescription
    {
      get
      {
        return this._unselectedDescription;
      }
    }
    /// <summary>
    /// The description to display when the Action is selected.
    /// </summary>
    public string SelectedDescription
    {
      get
      {
        return this._selectedDescription;
      }
    }
    /// <summary>
    /// If this action requires data for proper operation.
    /// </summary>
    public bool NeedData
    {
      get
      {
        return this._needData;
      }
    }

    public void ResetSelection()
    {
      this._selected = false;
      this._data = "";
      this._dataDescription = "";
      // Restores the order that was set in the constructor.
      this._orderId = this._defOrderId;
    }

    /// <summary>
    /// Makes a round trip through the dialog: stored data such as "A42" is loaded, and then data
    /// and description are rebuilt from the controls. The description becomes the template name. If
    /// template 42 is not found, GetData fails and both fields end up empty.
    /// </summary>
    public void UpdateDataDescription()
    {
      (this.RuleDialog as ucBaseRuleDialog).SetData(this._component, this._data);
      (this.RuleDialog as ucBaseRuleDialog).GetData(out this._data, out this._dataDescription);
    }

    #endregion
  }
}
