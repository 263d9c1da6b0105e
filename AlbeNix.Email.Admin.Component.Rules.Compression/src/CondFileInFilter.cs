/*
 * Implements an ICondition for a file filter rule: the constructor fixes its metadata from
 * resource strings and enum constants, works out a license flag, and clears all selection state.
 * Callers read the metadata properties, set the selected flags and data strings for the condition
 * and exception uses separately, and call the Update methods to refresh each human-readable
 * description. Both uses share one lazily built dialog, which turns a stored data string back into
 * data and a description. The selection state is plain mutable fields with no checks, so any
 * caller can overwrite it through the setters.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// One instance keeps two independent slots, one for use as a condition and one for use as an
    /// exception. Each slot has a selected flag, a data string and a description string, so one
    /// rule can use the filter both ways.
    /// </summary>
    public class CondFileInFilter : ICondition
    {
        #region Private Fields
        /// <summary>
        /// Kept only to be passed to the dialog's SetData when a description is refreshed.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        private bool _LicenseIsValid;
        private int _orderId;
        private string _category;
        private RuleConditionEnum _conditionConstant;
        private RuleConditionEnum _exceptionConstant;
        private string _name;
        private string _description;
        
        /// <summary>
        /// These six fields are the only per-rule state. All others are set once in the constructor
        /// and exposed read-only.
        /// </summary>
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
        /// Null until RuleDialog is first read, then reused for the life of this object.
        /// </summary>
        private UserControl _ruleDialog;
        #endregion
        #region Constructors
        public CondFileInFilter(IAlbeNixEmailComponent component)
        {
            _component = component;
            // True only when the installation's license application type is one of these five
            // values. Any other type, for example one added to the enum later, makes the condition
            // unlicensed.
            _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.EMAIL ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.ENDPOINT ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.PRODUCTIVITY ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.EMAIL_PLUS ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.DATA_LOSS_PREVENTION)
                               ;
            // The order id is the numeric value of the condition constant, so sorting by OrderId
            // follows the enum's declaration order.
            _orderId = (int)RuleConditionEnum.RC_FILE_IN_FILTER;
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_FILE");
            _conditionConstant = RuleConditionEnum.RC_FILE_IN_FILTER;
            // The exception uses a separate RE_ constant from the RC_ condition constant, so the
            // two uses stay apart when stored.
            _exceptionConstant = RuleConditionEnum.RE_FILE_IN_FILTER;
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEINFILTER_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEINFILTER_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEINFILTER_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEINFILTER_SELECTED_DESC");
            // NeedData is true, so the condition carries a data string chosen in the dialog.
            _needData = true;
            _archivingCondition = true;
            _ruleDialog = null;
            // Both resets run so that a new instance starts unselected with empty strings rather
            // than nulls. This makes ConditionHasData and ExceptionHasData start as false.
            ResetConditionSelection();
            ResetExceptionSelection();
        }
        #endregion
        #region Base Interface Methods
        /// <summary>
        /// Accepts only the archiving, BCC and policy agent rule types. Every other RuleTypeEnum
        /// value, including ones not listed here, returns false.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            switch (type)
            {
                case RuleTypeEnum.AGENT_ARCHIVING:
                case RuleTypeEnum.AGENT_BCC:
                case RuleTypeEnum.AGENT_POLICY:
                    return (true);
                default:
                    return (false);
            }
        }
        #endregion
        #region ICondition Interface methods and Properties

        public UserControl RuleDialog
        {
            get
            {
                // Built on first access with this object as its owner. The condition and exception
                // updates share the one instance.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondFileInFilter(this);
                }
                return (_ruleDialog);
            }
        }
        #region ICondition Meta Properties
        public bool LicenseIsValid
        {
            get
            {
                return (_LicenseIsValid);
            }
        }
        public int OrderId
        {
            get
            {
                return (_orderId);
            }
        }
        public string Category
        {
            get
            {
                return (_category);
            }
        }
        public RuleConditionEnum ConditionConstant
        {
            get
            {
                return (_conditionConstant);
            }
        }
        public RuleConditionEnum ExceptionConstant
        {
            get
            {
                return (_exceptionConstant);
            }
        }
        public string Name
        {
            get
            {
                return (_name);
            }
        }
        public string Description
        {
            get
            {
                return (_description);
            }
        }
        public bool ConditionSelected
        {
            get
            {
                return (_conditionSelected);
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
                return (_exceptionSelected);
            }
            set
            {
                _exceptionSelected = value;
            }
        }
        public bool ConditionHasData
        {
            get
            {
                // Checks only for null or empty. A data string of whitespace still counts as data.
                return (!String.IsNullOrEmpty(_conditionData));
            }
        }
        public bool ExceptionHasData
        {
            get
            {
                return (!String.IsNullOrEmpty(_exceptionData));
            }
        }
        public string ConditionData
        {
            get
            {
                return (_conditionData);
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
                return (_conditionDataDescription);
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
                return (_exceptionData);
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
                return (_exceptionDataDescription);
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
                return (_unselectedDescription);
            }
        }
        public string SelectedDescription
        {
            get
            {
                return (_selectedDescription);
            }
        }
        public bool NeedData
        {
            get
            {
                return (_needData);
            }
        }
        public bool ArchivingCondition
        {
            get
            {
                return (_archivingCondition);
            }
        }
        #endregion
        /// <summary>
        /// Clears the flag together with both strings, so a deselected condition keeps no old data.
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
        /// A round trip through the dialog. SetData loads the stored condition data, then GetData
        /// writes back both the data and its description. The data field may therefore change as
        /// well as the description. Because the dialog is shared, it holds the condition data
        /// afterwards.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }
        /// <summary>
        /// The same round trip for the exception slot. Calling it after the condition update leaves
        /// the shared dialog loaded with the exception data instead.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
		#endregion
    }
}
