/*
 * Describes the recipient-in-filter rule condition to the rules editor, under the headers category
 * and at order 23. All descriptive values are fixed in the constructor, while the class holds
 * separate condition and exception selections, each a flag, a data string and a description. A
 * single editing control is created lazily on first use of RuleDialog, and the two Update methods
 * reload it with one selection's data and take back both the data and a regenerated description.
 * Both selections start reset to false and empty strings.
 */
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Implements ICondition; only the selection flags, data and descriptions change after
    /// construction.
    /// </summary>
    public class CondRecipientInFilter : ICondition
    {
        #region Private Variables

        /// <summary>
        /// Passed to the dialog's SetData on every description refresh and not read otherwise.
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

        /// <summary>
        /// Data string for the exception selection, kept apart from _conditionData so one rule can
        /// use this entry both ways.
        /// </summary>
        private string _exceptionData;
        
        private string _exceptionDataDescription;

        private string _unselectedDescription;

        private string _selectedDescription;

        private bool _needData;

        /// <summary>
        /// Forced to true again in the constructor, which ArchivingCondition then reports.
        /// </summary>
        private bool _archivingCondition = true;    // by default we support the archiving modification

        private UserControl _ruleDialog;

        #endregion Private Variables

        #region Constructor

        public CondRecipientInFilter(IAlbeNixEmailComponent component)
        {
            _component = component;

            // Accepted license types include Triple but not EmailSecurityExchange, unlike the
            // message-report condition; any application type not listed makes the condition
            // unavailable. The result is fixed at construction.
            _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.EmailSecurity ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.Dual ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.Triple ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.Archiving ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.ArchivingFileServer || 
                               component.Installation.License.Application == LicenseApplicationTypeEnum.ArchivingCentral ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.TripleExchange ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.DualExchange);

            // Returned unchanged by OrderId, placing this condition relative to others by that
            // number.
            _orderId = 23;

            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_HEADERS");

            _conditionConstant = RuleConditionEnum.RecipientInFilter;

            _exceptionConstant = RuleConditionEnum.EXRecipientInFilter;

            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTINFILTER_NAME");

            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTINFILTER_DESC");

            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTINFILTER_UNSELECTED_DESC");

            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_RECIPIENTINFILTER_SELECTED_DESC");

            _needData = true;

            _archivingCondition = true;

            // Kept null here so no control is built for conditions the user never opens.
            _ruleDialog = null;                   // dialog will only be created if RuleDialog property is referenced

            // After these two calls both data strings are "", so ConditionHasData and
            // ExceptionHasData start out false.
            ResetConditionSelection();

            ResetExceptionSelection();
        }

        #endregion Constructor

        #region Public Instance Methods

        /// <summary>
        /// Accepts the all-rules and archiving types in the switch and the inbound type in the
        /// trailing if; every other type returns false.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            switch (type)
            {
                case RuleTypeEnum.AllType:
                case RuleTypeEnum.ArchivingType:
                    return true;
                default:
                    break;
            }

            if (type == RuleTypeEnum.EX_InboundType)
            {
                return true;
            }
    
            return false;
        }

        #endregion Public Instance Methods

        #region ICondition Members

        /// <summary>
        /// Built with this instance on first access and cached, so later calls, including those
        /// from the Update methods, reuse the same control and its state.
        /// </summary>
        public UserControl RuleDialog
        {
            get
            {
                // create the dialog if it hasn't already been created
                if (_ruleDialog == null)
                    _ruleDialog = new ucCondRecipientInFilter(this);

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
            // Null and empty string both count as no data, for example right after
            // ResetConditionSelection.
            get { return (_conditionData != null && _conditionData != "" ? true : false); }
        }

        public bool ExceptionHasData
        {
            get { return (_exceptionData != null && _exceptionData != "" ? true : false); }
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

        /// <summary>
        /// Resets the flag and both strings as one unit so a stale description cannot remain beside
        /// cleared data.
        /// </summary>
        public void ResetConditionSelection()
        {
            _conditionSelected = false;

            _conditionData = "";

            _conditionDataDescription = "";
        }

        /// <summary>
        /// Exception counterpart of ResetConditionSelection, leaving the condition selection
        /// untouched.
        /// </summary>
        public void ResetExceptionSelection()
        {
            _exceptionSelected = false;

            _exceptionData = "";

            _exceptionDataDescription = "";
        }

        /// <summary>
        /// Loads _conditionData into the dialog, then overwrites both _conditionData and
        /// _conditionDataDescription from its GetData, so the stored data may come back in the
        /// dialog's own form. The RuleDialog access creates the control on first use.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);

            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }

        /// <summary>
        /// Same round trip for the exception fields through the one shared dialog, whose contents
        /// then reflect the exception data.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);

            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }

        #endregion ICondition Members

    }
}
