/*
 * Describes a header-category rule condition for the admin rules editor, with a condition form and
 * an exception form that each keep their own selected flag, data and description. Construction
 * fixes the license check, sort order, enum codes and resource texts, and then clears both forms.
 * One editor control, built lazily by RuleDialog, is shared by both forms.
 * UpdateConditionDataDescription and UpdateExceptionDataDescription send the stored data into that
 * control and take back the data and a description.
 */
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Same shape as the other condition classes: fixed metadata read through getters, plus two
    /// independent mutable selections.
    /// </summary>
    public class CondSenderInFilter : ICondition
    {
        #region Private members

        /// <summary>
        /// Handed to the dialog's SetData during updates; not read anywhere else in this class.
        /// </summary>
        private IAlbeNixEmailComponent _component;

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
        /// Stays null until RuleDialog is first read, after which one control serves both forms.
        /// </summary>
        private UserControl _ruleDialog;

        #endregion

        #region Constructor

        public CondSenderInFilter(IAlbeNixEmailComponent component)
        {
            _component = component;

            // Eight license application types are accepted; EmailProcessorComplete is not among
            // them, so under that license this property is false.
            _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchiver ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Complete ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Firewall ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailProcessorSpamAV ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailProcessorStandard ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.InformationCompliance ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.OutgoingEmail ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.ProcessorArchiveOnly);
            // Exposed through OrderId and not otherwise used here.
            _orderId = 22;
			_category = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_HEADERS");
            // Distinct enum codes let callers tell whether this object is being used as a
            // condition or as an exception.
            _conditionConstant = RuleConditionEnum.SenderInFilter;
            _exceptionConstant = RuleConditionEnum.SenderInFilterException;
			_name = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SENDERINFILTER_NAME");
			_description = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SENDERINFILTER_DESC");
			_unselectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SENDERINFILTER_UNSELECTED_DESC");
			_selectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SENDERINFILTER_SELECTED_DESC");
            // Requires a data string; the HasData properties test it for being non-empty.
            _needData = true;
            _archivingCondition = true;

            _ruleDialog = null;

            // Leaves both forms unselected with empty, non-null strings, so both HasData
            // properties start out false.
            ResetConditionSelection();
            ResetExceptionSelection();
        }

        #endregion

        #region ICondition Members

        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Only Delivery, ArchiveRetrieval and Archiving return true; Blocking and any other
            // type hit the default and return false.
            switch (type)
            {
                case RuleTypeEnum.Delivery:
                case RuleTypeEnum.ArchiveRetrieval:
                    return true;
                case RuleTypeEnum.Archiving:
                    return true;
                default:
                    return false;
            }
        }

        public UserControl RuleDialog
        {
            get
            {
                // Creates the control with a back reference to this condition on first use, then
                // keeps returning the same instance.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondSenderInFilter(this);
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
            // An empty string (the reset value) and null both count as no data.
            get { return !string.IsNullOrEmpty(_conditionData); }
        }

        public bool ExceptionHasData
        {
            get { return !string.IsNullOrEmpty(_exceptionData); }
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

        public void ResetConditionSelection()
        {
            // Touches only the condition form's fields.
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
        /// Loads the condition data into the shared dialog, then lets GetData overwrite both the
        /// data and its description. The stored data string therefore becomes whatever the dialog
        /// returns. The control must derive from ucBaseRuleDialog, or the as cast gives null and
        /// the call throws.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }
        /// <summary>
        /// Mirror of the condition update for the exception fields, using the same dialog instance,
        /// so calling it replaces any condition data left in the control.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
        #endregion
    }
}
