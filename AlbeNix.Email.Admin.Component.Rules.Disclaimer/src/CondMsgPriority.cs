/*
 * Describes a rule condition, and a matching exception, that tests a message's priority. The
 * constructor fills fixed metadata from resource strings, works out license validity once and
 * clears both selections. The condition and the exception each keep a data string of the letters
 * H, N and L plus a readable description. Both pass through one lazily created ucCondMsgPriority
 * control: SetData ticks its checkboxes and GetData rebuilds the data and description from them.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
  using System.Windows.Forms;
  using QuariTo.Logging;
  using QuariTo.AlbeNix.Email.Admin;
  using QuariTo.AlbeNix.Email.Admin.Common;
  using QuariTo.AlbeNix.Email.Data.Common;
  using QuariTo.AlbeNix.Email.Resources;
  
  public class CondMsgPriority : ICondition
  {
    /// <summary>
    /// Stored only so it can be handed to the dialog's SetData when descriptions are rebuilt.
    /// </summary>
    private IAlbeNixEmailComponent _component;

    #region ICondition members
    private bool _LicenseIsValid;
    private int _orderId;
    private string _category;
    private RuleConditionEnum _conditionConstant;
    private RuleConditionEnum _exceptionConstant;
    private string _name;
    private string _description;
    private bool _conditionSelected;
    private bool _exceptionSelected;
    private string _conditionData;
    private string _conditionDataDescription;
    private string _exceptionData;
    private string _exceptionDataDescription;
    private string _unselectedDescription;
    private string _selectedDescription;
    private bool _needData;
    private bool _archivingCondition;


    /// <summary>
    /// Created on first read of RuleDialog and then shared by the condition and the exception, so
    /// each Update call overwrites the other's checkbox state.
    /// </summary>
    private UserControl _ruleDialog;

    //=============================================================================================
    //
    // Constructor
    //

    public CondMsgPriority( IAlbeNixEmailComponent  component )
		{
      _component = component;
      // True only for the seven listed application types, checked once here; a license change
      // after construction is not seen by this instance.
      _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixMailCenter || 
													   component.Installation.License.Application == LicenseApplicationTypeEnum.PolicyArchive ||
														 component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixSecureMailService ||
														 component.Installation.License.Application == LicenseApplicationTypeEnum.PolicyArchiveEnterprise ||
														 component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEveryware ||
														 component.Installation.License.Application == LicenseApplicationTypeEnum.PolicyArchiveStandard || 
														 component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixInternational);  
			
      _orderId = 13;
      _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
      _conditionConstant = RuleConditionEnum.MsgIsOfPriority;
      _exceptionConstant =  RuleConditionEnum.MsgIsOfPriorityExcl;
      _name =  ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFPRIORITY_NAME");
      _description =  ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFPRIORITY_DESC");
      _unselectedDescription =  ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFPRIORITY_UNSELECTED_DESC");
      _selectedDescription =  ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFPRIORITY_SELECTED_DESC");
      _needData = true;
      _archivingCondition = true;

			_ruleDialog = null;

      // Both resets leave the data as empty strings rather than null, so ConditionHasData and
      // ExceptionHasData start out false.
      ResetConditionSelection();
      ResetExceptionSelection();
		}

    public bool RuleTypeIsValid( RuleTypeEnum type )
    {
      // The condition is offered only for the NoFilter and CategoryFilter rule types; all others
      // return false.
      return ( (type == RuleTypeEnum.NoFilter) || (type == RuleTypeEnum.CategoryFilter) );
    }

    public UserControl RuleDialog
    {
      get
      {
        // The control is built with this condition as its owner and reused on every later read.
        if( _ruleDialog == null )
        {
          _ruleDialog = new ucCondMsgPriority( this );
        }
        return _ruleDialog;
      }
    }

    public bool LicenseIsValid
    {
      get { return _LicenseIsValid; }
    }

    public int OrderId
    {
      get { return _orderId; }
    }
    public string Category
    {
      get { return _category; }
    }
    public RuleConditionEnum ConditionConstant
    {
      get { return _conditionConstant; }
    }
    public RuleConditionEnum ExceptionConstant  
    {
      get { return _exceptionConstant; }
    }
    public string Name
    {
      get { return _name; }
    }
    public string Description
    {
      get { return _description; }
    }
    public bool ConditionSelected
    {
      get{ return _conditionSelected;}
      set{_conditionSelected = value;}
    }
    public bool ExceptionSelected
    {
      get{ return _exceptionSelected;}
      set{_exceptionSelected = value;}
    }
    public bool ConditionHasData
    {
      // Any non-empty string counts as data; the letters inside are not checked here.
      get{ return ( !string.IsNullOrEmpty( _conditionData ) );}
    }
    public bool ExceptionHasData
    {
      get{ return ( !string.IsNullOrEmpty( _exceptionData ) );}
    }
    public string ConditionData
    {
      get{ return _conditionData;}
      set {_conditionData = value;}
    }
    public string ConditionDataDescription
    {
      get{ return _conditionDataDescription;}
      set{ _conditionDataDescription = value;}
    }
    public string ExceptionData
    {
      get{ return _exceptionData;}
      set{_exceptionData = value;}
    }
    public string ExceptionDataDescription
    {
      get{ return _exceptionDataDescription;}
      set{_exceptionDataDescription = value;}
    }
    public string UnselectedDescription
    {
      get{ return _unselectedDescription;}
    }
    public string SelectedDescription
    {
      get{ return _selectedDescription;}
    }
    public bool NeedData
    {
      get{return _needData;}
    }
    public bool ArchivingCondition
    {
      get{return _archivingCondition;}
    }
    
    /// <summary>
    /// Clears the flag and empties the data and description, so ConditionHasData becomes false.
    /// </summary>
    public void ResetConditionSelection()
    {
      _conditionSelected = false;
      _conditionData = "";
      _conditionDataDescription = "";
    }

    public void ResetExceptionSelection()
    {
      _exceptionSelected = false;
      _exceptionData = "";
      _exceptionDataDescription = "";
    }
    
    /// <summary>
    /// The order matters because GetData reads the checkboxes that SetData has just set. The stored
    /// data comes back in canonical order with its description. For example, "LH" ticks High and
    /// Low and returns "HL", plus the lowercased checkbox texts joined by a comma.
    /// </summary>
    public void UpdateConditionDataDescription()
    {
      (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData );
      (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription );
    }
    
    /// <summary>
    /// Works like UpdateConditionDataDescription but on the exception fields, through the same
    /// shared dialog.
    /// </summary>
    public void UpdateExceptionDataDescription()
    {
      (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData );
      (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription );
    }
    #endregion
  }
}
