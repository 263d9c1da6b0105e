/*
 * Defines a rule condition that pairs the MsgSizeGreater constant for its condition side with
 * NotMsgSizeGreater for its exception side, with fixed labels loaded from resources. The
 * constructor decides license validity, sets the fixed metadata, then clears both sides. The
 * condition and exception sides each keep their own selected flag, data string and display
 * description, and each has its own reset method. The two Update methods send a side's stored data
 * through the lazily created dialog, which writes back both the data and its description.
 */
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Resources;
using COMMON = QuariTo.AlbeNix.Email.Admin.Common;
using DATA = QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Holds one condition/exception pair whose selection state is set from outside through the
    /// writable properties and cleared by the reset methods.
    /// </summary>
    public class CondMsgSize : DATA.ICondition
    {
        #region ICondition Members

        #region Fields

        private COMMON.IAlbeNixEmailComponent _component;
        /// <summary>
        /// Computed once in the constructor, so a license change after construction is not seen
        /// here.
        /// </summary>
        private bool _LicenseIsValid;
        private int _orderId;
        private string _category;
        private DATA.RuleConditionEnum _conditionConstant;
        private DATA.RuleConditionEnum _exceptionConstant;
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
        /// Stays null until RuleDialog is first read; after that the same dialog instance is reused
        /// by both Update methods.
        /// </summary>
        private UserControl _ruleDialog;
        #endregion Fields

        #region Constructor

        public CondMsgSize(COMMON.IAlbeNixEmailComponent component)
        {
            _component = component;

            // True only for Professional, Enterprise, Academic or CDR; any other license
            // application value gives false. Requires component, its Installation and its License
            // to be non-null at construction.
            _LicenseIsValid = (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Professional) || (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Enterprise) || (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Academic) || (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.CDR);
            _orderId = 15;
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
            _conditionConstant = DATA.RuleConditionEnum.MsgSizeGreater;
            _exceptionConstant = DATA.RuleConditionEnum.NotMsgSizeGreater;
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSIZE_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSIZE_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSIZE_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSIZE_SELECTED_DESC");
            _needData = true;
            _archivingCondition = true;
            _ruleDialog = null;

            // Both resets set the data and descriptions to empty strings, not null, so
            // ConditionHasData and ExceptionHasData start false.
            ResetConditionSelection();
            ResetExceptionSelection();
        }

        #endregion Constructor

        #region Methods
        /// <summary>
        /// Ask Rule Type if rule condition is applicable
        /// </summary>
        /// <param name="type">Rule Type</param>
        /// <returns>true of false if rule type is valid</returns>
        public bool RuleTypeIsValid(DATA.RuleTypeEnum type)
        {
            // Accepts only the Email rule type; every other type returns false.
            return type == DATA.RuleTypeEnum.Email;
        }
        #endregion Methods

        #region Properties
        public UserControl RuleDialog
        {
            get
            {
                if (_ruleDialog == null)
                {
                    // Passes this instance so the dialog can reach the condition that owns it.
                    _ruleDialog = new ucCondMsgSize(this);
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

        public DATA.RuleConditionEnum ConditionConstant
        {
            get { return _conditionConstant; }
        }

        public DATA.RuleConditionEnum ExceptionConstant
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
            get { return _conditionSelected; }
            set { _conditionSelected = value; }
        }

        public bool ExceptionSelected
        {
            get { return _exceptionSelected; }
            set { _exceptionSelected = value; }
        }

        public bool ConditionHasData
        {
            get
            {
                // Null and empty both count as no data, so a side that has been reset reports
                // false.
                return !string.IsNullOrEmpty(_conditionData);
            }
        }

        public bool ExceptionHasData
        {
            get
            {
                return !string.IsNullOrEmpty(_exceptionData);
            }
        }

        public string ConditionData
        {
            get { return _conditionData; }
            set { _conditionData = value; }
        }

        public string ConditionDataDescription
        {
            get { return _conditionDataDescription; }
            set { _conditionDataDescription = value; }
        }

        public string ExceptionData
        {
            get { return _exceptionData; }
            set { _exceptionData = value; }
        }

        public string ExceptionDataDescription
        {
            get { return _exceptionDataDescription; }
            set { _exceptionDataDescription = value; }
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

        public bool ArchivingCondition
        {
            get { return _archivingCondition; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears only the condition side; the exception side's flag and data are left as they
        /// were.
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
        /// SetData must run before GetData so the dialog holds this side's stored data; GetData
        /// then overwrites both _conditionData and _conditionDataDescription through out
        /// parameters. Reading RuleDialog creates the dialog on first use, and the dialog must
        /// derive from ucBaseRuleDialog, or the as-cast yields null and the call throws.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as COMMON.ucBaseRuleDialog).SetData(_component, _conditionData);
            (RuleDialog as COMMON.ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }

        /// <summary>
        /// Uses the same dialog as the condition side, so after this call the dialog is left loaded
        /// with the exception data until another SetData replaces it.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as COMMON.ucBaseRuleDialog).SetData(_component, _exceptionData);
            (RuleDialog as COMMON.ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }

        #endregion Methods
        #endregion ICondition Members
    }
}
