/*
 * Defines a rule condition that tests a file count, offered for email, file encryption and file
 * decryption rules, and marked licence-valid only for certain licence application types. One
 * object holds two parallel states: the condition itself and its negated exception form. Each
 * state has a selection flag, a stored data string and a description string. The constructor loads
 * display text from resources and clears both states. A single editor control is created lazily on
 * first use and shared by both forms. The two Update...Description methods push stored data into
 * that control and read back data plus a description.
 */
#region Imports

using System.Text;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using System.Windows.Forms;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// The condition and exception sides are kept independent, so resetting or updating one never
    /// touches the other's fields.
    /// </summary>
    public class CondFileCount : ICondition
    {
        #region Private Variables

        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Computed once in the constructor, so a later change to the installation licence is not
        /// reflected by LicenseIsValid.
        /// </summary>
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
        /// Stays null until RuleDialog is first read; after that the same instance serves both
        /// condition and exception editing.
        /// </summary>
        private UserControl _ruleDialog;

        #endregion

        #region Constructors

        public CondFileCount(IAlbeNixEmailComponent component)
        {
            _component = component;
            // True only when the licence application is one of the five listed types; any other
            // value gives false.
            _LicenseIsValid
                = component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEmail
                || component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEnterprise
                || component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixEnterpriseUpgrade
                || component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixFileEncryption
                || component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixFileEncryptionUpgrade;
                                                                                 
            _orderId = 55;

            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_FILE");
            
            // The condition and the exception are the same test and its negation, told apart by
            // these two constants.
            _conditionConstant = RuleConditionEnum.FileCount;
            _exceptionConstant = RuleConditionEnum.NotFileCount;
            
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILECOUNT_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILECOUNT_DESC");
            
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILECOUNT_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILECOUNT_SELECTED_DESC");
            
            // Neither flag is changed after construction, so NeedData and ArchivingCondition
            // always return true.
            _needData = true;
            _archivingCondition = true;
            
            _ruleDialog = null;

            // Both resets set data and descriptions to empty strings, so ConditionHasData and
            // ExceptionHasData start false and neither data field is null until a caller assigns
            // null.
            ResetConditionSelection();
            ResetExceptionSelection();
        }

        #endregion

        #region ICondition Interface

        /// <summary>
        /// Email, FileEncryption and FileDecryption share the true branch by fall-through; every
        /// other rule type falls out of the switch to false.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            switch (type)
            {
                case RuleTypeEnum.Email:
                case RuleTypeEnum.FileEncryption:
                case RuleTypeEnum.FileDecryption:
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Lazily builds the editor, passing this instance to it, and caches it in _ruleDialog so
        /// later reads return the same control.
        /// </summary>
        public UserControl RuleDialog
        {
            get
            {
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondFileCount(this);
                }

                return _ruleDialog;
            }
        }

        public bool LicenseIsValid
        {
            get
            {
                return _LicenseIsValid;
            }
        }

        public int OrderId
        {
            get
            {
                return _orderId;
            }
        }

        public string Category
        {
            get
            {
                return _category;
            }
        }
        
        public RuleConditionEnum ConditionConstant
        {
            get
            {
                return _conditionConstant;
            }
        }
        
        public RuleConditionEnum ExceptionConstant
        {
            get
            {
                return _exceptionConstant;
            }
        }
        
        public string Name
        {
            get
            {
                return _name;
            }
        }
        
        public string Description
        {
            get
            {
                return _description;
            }
        }

        public bool ConditionSelected
        {
            get
            {
                return _conditionSelected;
            }
            set
            {
                _conditionSelected = value;
            }
        }
        
        public bool ExceptionSelected
        {
            get
            {
                return _exceptionSelected;
            }
            set
            {
                _exceptionSelected = value;
            }
        }

        /// <summary>
        /// True for any non-null, non-empty string, including whitespace; after
        /// ResetConditionSelection it is false because the data is "".
        /// </summary>
        public bool ConditionHasData
        {
            get
            {
                return (string.IsNullOrEmpty(_conditionData) == false);
            }
        }
        
        /// <summary>
        /// Mirrors ConditionHasData for the exception side; an exception data string of "" or null
        /// gives false.
        /// </summary>
        public bool ExceptionHasData
        {
            get
            {
                return (string.IsNullOrEmpty(_exceptionData) == false);
            }
        }
        
        public string ConditionData
        {
            get
            {
                return _conditionData;
            }
            set
            {
                _conditionData = value;
            }
        }
        
        public string ConditionDataDescription
        {
            get
            {
                return _conditionDataDescription;
            }
            set
            {
                _conditionDataDescription = value;
            }
        }
        
        public string ExceptionData
        {
            get
            {
                return _exceptionData;
            }
            set
            {
                _exceptionData = value;
            }
        }
        
        public string ExceptionDataDescription
        {
            get
            {
                return _exceptionDataDescription;
            }
            set
            {
                _exceptionDataDescription = value;
            }
        }
        
        public string UnselectedDescription
        {
            get
            {
                return _unselectedDescription;
            }
        }
        
        public string SelectedDescription
        {
            get
            {
                return _selectedDescription;
            }
        }
        
        public bool NeedData
        {
            get
            {
                return _needData;
            }
        }
        
        public bool ArchivingCondition
        {
            get
            {
                return _archivingCondition;
            }
        }

        /// <summary>
        /// Clears only the condition side; the exception's selection and data are left as they
        /// were.
        /// </summary>
        public void ResetConditionSelection()
        {
            _conditionSelected = false;
            _conditionData = "";
            _conditionDataDescription = "";
        }
        
        /// <summary>
        /// Clears only the exception side, leaving the condition state untouched.
        /// </summary>
        public void ResetExceptionSelection()
        {
            _exceptionSelected = false;
            _exceptionData = "";
            _exceptionDataDescription = "";
        }

        /// <summary>
        /// SetData must run before GetData: the control is loaded with the stored data, then
        /// GetData writes through out parameters straight into _conditionData and
        /// _conditionDataDescription, replacing both. The as cast yields null if the control does
        /// not derive from ucBaseRuleDialog, and the call then throws NullReferenceException.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);            
        }

        /// <summary>
        /// Uses the same shared control as the condition side, so this reloads it with the
        /// exception data before reading back _exceptionData and _exceptionDataDescription. Any
        /// condition values the control held are overwritten by this SetData call.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);            
        }

        #endregion
    }
}
