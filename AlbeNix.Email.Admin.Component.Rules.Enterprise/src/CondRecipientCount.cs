/*
 * Describes a recipient-count rule item that can be picked as either a condition or an exception,
 * and is accepted only for global rules. The constructor sets a license flag from the
 * installation's license type, loads localized text, then clears both selection states. Condition
 * and exception each keep their own flag, data string and description, with a matching reset
 * method. One settings dialog is created on first access and shared by both sides; the update
 * methods send stored data through it and read back the data and its description.
 */
#define DEBUG

using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class CondRecipientCount : ICondition
    {
        #region DataMembers
        private IAlbeNixEmailComponent _component = null;
        private bool _LicenseIsValid = false;

        //General
        private int _orderId = 0;
        private string _category = "";
        private RuleConditionEnum _conditionConstant = RuleConditionEnum.RecipientCount;
        private RuleConditionEnum _exceptionConstant = RuleConditionEnum.RecipientCount_Exception;
        private string _name = "";
        private string _description = "";

        private bool _conditionSelected = false;
        private bool _exceptionSelected = false;
        private string _conditionData = "";
        private string _conditionDataDescription = "";
        private string _exceptionData = "";
        private string _exceptionDataDescription = "";

        private string _unselectedDescription = "";
        private string _selectedDescription ="";
        private bool _needData = false;
        private bool _archivingCondition = false;
        
        private UserControl _ruleDialog = null;

        #endregion

        public CondRecipientCount(IAlbeNixEmailComponent component)
        {
            _component = component;

            // The license flag is true only for these four application types; any other value
            // leaves it false.
            if(
                component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNix ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixWithEncryption ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixForExchange ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.WebManager
              )
            {
                _LicenseIsValid = true;
            }
            else
            {
                _LicenseIsValid = false;
            }

            //General
            _orderId = 24;
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_HEADERS");
            _conditionConstant = RuleConditionEnum.RecipientCount;
            _exceptionConstant = RuleConditionEnum.RecipientCount_Exception;
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTCOUNT_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTCOUNT_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTCOUNT_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTCOUNT_SELECTED_DESC");
            _needData = true;
            _archivingCondition = true;

            _ruleDialog = null;

            // Both resets clear the selection flag and set data and description to empty strings,
            // so ConditionHasData and ExceptionHasData start out false.
            ResetConditionSelection();
            ResetExceptionSelection();

        }

        /// <summary>
        /// Only Global returns true; every other rule type rejects this item.
        /// </summary>
        public bool RuleTypeIsValid( RuleTypeEnum type ) {
            return ( type == RuleTypeEnum.Global );
        }
        
        public UserControl RuleDialog
        {
            get
            {
                // The control is built once and cached, so later reads return the same instance
                // along with whatever data was last loaded into it.
                if( _ruleDialog == null )
                    _ruleDialog = new ucCondRecipientCount(this);

                return _ruleDialog;
            }
        }

        public bool LicenseIsValid
        {
            get { return _LicenseIsValid; }
        }

        public int OrderId
        {
            get{return _orderId;}
        }
        public string Category
        {
            get{return _category;}
        }
        public RuleConditionEnum ConditionConstant
        {
            get{return _conditionConstant;}
        }
        public RuleConditionEnum ExceptionConstant
        {
            get{return _exceptionConstant;}
        }
        public string Name
        {
            get{return _name;}
        }
        public string Description
        {
            get{return _description;}
        }
        public bool ConditionSelected
        {
            get {return _conditionSelected;}
            set {_conditionSelected = value;}
        }
        public bool ExceptionSelected
        {
            get {return _exceptionSelected;}
            set {_exceptionSelected = value;} 
        }
        public bool ConditionHasData
        {
            // Null and empty both count as no data, and the setter can store null, so callers
            // should test this property rather than compare the string.
            get{return ( (_conditionData==null)?false:(_conditionData!="") );} 
        }
        public bool ExceptionHasData
        {
            get{return ( (_exceptionData==null)?false:(_exceptionData!="") );}
        }
        public string ConditionData
        {
            get {return _conditionData;}
            set {_conditionData = value;}
        }
        public string ConditionDataDescription
        {
            get {return _conditionDataDescription;}
            set {_conditionDataDescription = value;} 
        }
        public string ExceptionData
        {
            get {return _exceptionData;}
            set {_exceptionData = value;}
        }
        public string ExceptionDataDescription
        {
            get {return _exceptionDataDescription;}
            set {_exceptionDataDescription = value;} 
        }
        public string UnselectedDescription{get{return _unselectedDescription;}}
        public string SelectedDescription{get{return _selectedDescription;}}
        public bool NeedData{get{return _needData;}}
        public bool ArchivingCondition{get{return _archivingCondition;}}

        /// <summary>
        /// Clears only the condition side; the exception fields stay as they were.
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
        /// SetData loads the stored condition string into the shared dialog, then GetData
        /// overwrites both the data and its description with what the dialog returns. Calling
        /// SetData first matters because the same dialog also serves the exception side, so reading
        /// without it could return the exception's values. The cast throws if the dialog does not
        /// derive from ucBaseRuleDialog.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            ((ucBaseRuleDialog)RuleDialog).SetData(_component, _conditionData);
            ((ucBaseRuleDialog)RuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }

        /// <summary>
        /// Works like the condition update but on the exception fields. Because it goes through the
        /// same cached dialog, it replaces whatever condition data was last loaded there.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            ((ucBaseRuleDialog)RuleDialog).SetData(_component, _exceptionData);
            ((ucBaseRuleDialog)RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
    }
}
