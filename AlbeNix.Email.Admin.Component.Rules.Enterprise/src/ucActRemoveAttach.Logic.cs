/*
 * Defines a rule action that removes attachments from messages. It is offered only under the
 * enterprise and gateway license types, and only for rules that apply to all mail, all non-spam
 * mail or all authorized mail. The action holds its selection state and a compact data string.
 * Editing happens in the ucActRemoveAttach control, which is created on first use. Stored data is
 * put into the form that control writes by passing it through the control: SetData parses it into
 * the controls, and GetData writes it back along with a readable description.
 */
using System.Text;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ActRemoveAttach : IAction
  {
    private IAlbeNixEmailComponent _component;

    /// <summary>
    /// True only when the installation license is one of the four enterprise or gateway application
    /// types. It is computed once at construction, so an existing instance does not see a later
    /// license change.
    /// </summary>
    private bool _LicenseIsValid;
    /// <summary>
    /// Default position of this action among rule actions. OrderId can be changed, but
    /// ResetSelection restores it from here.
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
    private System.Windows.Forms.UserControl _ruleDialog;

    public ActRemoveAttach(IAlbeNixEmailComponent component)
    {
      _component = component;
      _LicenseIsValid = 
        (component.Installation.License.Application == LicenseApplicationTypeEnum.EMailEnterprise ||
        component.Installation.License.Application == LicenseApplicationTypeEnum.EMailEnterpriseMulti ||
        component.Installation.License.Application == LicenseApplicationTypeEnum.EMailGateway ||
        component.Installation.License.Application == LicenseApplicationTypeEnum.EMailGatewayMulti);

      _orderId = 22;
      _defOrderId = _orderId;
      _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
      _constant = RuleSecondaryActionEnum.RemoveAttachments;
      _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_DELATTACHMENTS_NAME");
      _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_DELATTACHMENTS_DESC");
      _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_DELATTACHMENTS_UNSELECTED_DESC");
      _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_DELATTACHMENTS_SELECTED_DESC");
      _needData = true;
      _ruleDialog = null;

      ResetSelection();
    }

    /// <summary>
    /// Attachment removal is offered only for these three broad rule types; any other rule type
    /// returns false.
    /// </summary>
    public bool RuleTypeIsValid(RuleTypeEnum type)
    {
      return (type == RuleTypeEnum.AllMail || 
        type == RuleTypeEnum.AllNonSpamMail || 
        type == RuleTypeEnum.AllAuthorizedMail);
    }

    #region IAction Members

    /// <summary>
    /// The dialog is created on first access and reused afterwards, so each action owns one dialog
    /// whose controls UpdateDataDescription works through.
    /// </summary>
    public System.Windows.Forms.UserControl RuleDialog
    {
      get
      {
        if (_ruleDialog == null)
          _ruleDialog = new ucActRemoveAttach(this);

        return _ruleDialog;
      }
    }

    public int OrderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }

    public int DefaultOrderId
    {
      get { return _defOrderId; }
    }

    public bool LicenseIsValid
    {
      get { return _LicenseIsValid; }
    }

    public string Category
    {
      get { return _category; }
    }

    public RuleSecondaryActionEnum Constant
    {
      get { return _constant; }
    }

    public string Name
    {
      get { return _name; }
    }

    public string Description
    {
      get { return _description; }
    }

    public bool Selected
    {
      get { return _selected; }
      set { _selected = value; }
    }

    /// <summary>
    /// Both null and the empty string count as no data; ResetSelection sets the data to empty.
    /// </summary>
    public bool HasData
    {
      get { return !string.IsNullOrEmpty(_data); }
    }

    public string Data
    {
      get { return _data; }
      set { _data = value; }
    }

    public string DataDescription
    {
      get { return _dataDescription; }
      set { _dataDescription = value; }
    }

    public string UnselectedDescription
    {
      get { return _unselectedDescription; }
    }

    public string SelectedDescription
    {
      get { return _selectedDescription; }
    }

    public bool NeedData
    {
      get { return _needData; }
    }

    public void ResetSelection()
    {
      _selected = false;
      _data = "";
      _dataDescription = "";

      _orderId = _defOrderId;
    }

    /// <summary>
    /// Passes the stored data through the dialog so that both the data string and its description
    /// come back in the form the dialog writes. For example, stored "I|N" selects the all-types
    /// entry and comes back as "N|I" with the any-attachment description. SetData also gives the
    /// dialog the component it needs for filter lookups.
    /// </summary>
    public void UpdateDataDescription()
    {
      (RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
      (RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
    }

    #endregion
  }
}
