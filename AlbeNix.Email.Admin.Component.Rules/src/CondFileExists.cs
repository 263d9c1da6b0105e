/*
 * Describes one rule condition for the admin rules editor. It holds fixed display texts, a sort
 * order, a category and a pair of enum codes for its condition and exception forms, plus separate
 * selection state for each form. The constructor reads the installation's license type once, loads
 * every label from resources and then clears both forms. A single editor control, created the
 * first time RuleDialog is read, serves both forms. The two Update methods push the stored data
 * into that control with SetData and read the data and its description back with GetData.
 */
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Keeps the condition form and the exception form as two independent sets of selected flag,
    /// data string and description string, so a rule can use the same check either way.
    /// </summary>
    public class CondFileExists : ICondition
    {
        #region Private members

        /// <summary>
        /// Only used as the first argument to the dialog's SetData in the two Update methods.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        /// <summary>
        /// Set once in the constructor; a later change to the installation's license is not
        /// reflected here.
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
        /// Null until RuleDialog is first read; from then on the same control is reused for both
        /// forms.
        /// </summary>
        private UserControl _ruleDialog;

        #endregion

        #region Constructor

        public CondFileExists(IAlbeNixEmailComponent component)
        {
            _component = component;

            // True only for the nine license application types listed; any other value leaves
            // LicenseIsValid false for the life of this object.
            _LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchiver
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.Complete
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.Firewall
                || component.Installation.License.Application == LicenseApplicationTypeEnum.EmailProcessorComplete                
                || component.Installation.License.Application == LicenseApplicationTypeEnum.EmailProcessorSpamAV
                || component.Installation.License.Application == LicenseApplicationTypeEnum.EmailProcessorStandard
                || component.Installation.License.Application == LicenseApplicationTypeEnum.InformationCompliance
                || component.Installation.License.Application == LicenseApplicationTypeEnum.OutgoingEmail
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.ProcessorArchiveOnly;
            // Exposed through OrderId; this class does not otherwise read it.
            _orderId = 50;
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_FILE");
            // The condition and exception forms are told apart only by these two distinct enum
            // values.
            _conditionConstant = RuleConditionEnum.FileExists;
            _exceptionConstant = RuleConditionEnum.FileExistsException;
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEEXISTS_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEEXISTS_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEEXISTS_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEEXISTS_SELECTED_DESC");
            // Marks the condition as needing a data string; ConditionHasData and ExceptionHasData
            // report whether one is present.
            _needData = true;
            _archivingCondition = true;

            _ruleDialog = null;

            // Both resets set the strings to empty rather than null, so a new instance has both
            // forms unselected and both HasData properties false.
            ResetConditionSelection();
            ResetExceptionSelection();
        }

        #endregion

        #region ICondition Members

        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Blocking, Delivery, ArchiveRetrieval and Archiving return true; every other rule
            // type falls to the default and returns false.
            switch (type)
            {
				case RuleTypeEnum.Blocking:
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
                // The control is built with a back reference to this condition on first read, and
                // every later read returns that same instance.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondFileExists(this);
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
            // Null and empty both count as no data, while a whitespace-only string counts as data.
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
            // Clears only the condition form; the exception form keeps its values.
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
        /// Reading RuleDialog creates the control if needed. SetData loads the stored condition
        /// data into it, and GetData then overwrites both the data and its description with what
        /// the control returns. The as cast needs the control to derive from ucBaseRuleDialog, or
        /// the call throws NullReferenceException.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }
        /// <summary>
        /// Same round trip for the exception form. Because the control is shared, each call
        /// replaces whatever the other form last loaded into it.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
        #endregion
    }
}
