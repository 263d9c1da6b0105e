/*
 * Describes the message-report rule condition to the rules editor. The constructor fixes the
 * license check, order, category, constants and texts once, and the class then holds two parallel
 * selections, one for use as a condition and one for use as an exception, each made of a selected
 * flag, a data string and a display description. The editing control is built on first access to
 * RuleDialog and reused after that. The two Update methods push the stored data into that control
 * and read it back, so the description is always regenerated by the control's own formatting. Both
 * selections start cleared, with empty strings rather than null.
 */
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Implements ICondition for one condition kind; apart from the two selections, every value is
    /// fixed in the constructor and exposed read-only.
    /// </summary>
    public class CondMsgReport : ICondition
	{
        #region Private Variables

        /// <summary>
        /// Kept only to be handed to the dialog's SetData each time a description is refreshed.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        /// <summary>
        /// Computed once in the constructor from the installation's license, so later license
        /// changes are not picked up by this instance.
        /// </summary>
        private bool _LicenseIsValid;

        private int _orderId;

        private string _category;

        /// <summary>
        /// Reported when this entry is chosen as a condition, while _exceptionConstant is reported
        /// when it is chosen as an exception.
        /// </summary>
        private RuleConditionEnum _conditionConstant;

        private RuleConditionEnum _exceptionConstant;

        private string _name;

        private string _description;

        private bool _conditionSelected;

        private bool _exceptionSelected;

        /// <summary>
        /// Encoded option string produced by the dialog's GetData, for example "SF"; empty after a
        /// reset.
        /// </summary>
        private string _conditionData;

        /// <summary>
        /// Localized, comma-separated text built alongside _conditionData by the dialog, so the two
        /// should always be replaced together.
        /// </summary>
        private string _conditionDataDescription;

        private string _exceptionData;

        private string _exceptionDataDescription;

        private string _unselectedDescription;

        private string _selectedDescription;

        private bool _needData;

        private bool _archivingCondition = true;    // by default we support the archiving modification

        private UserControl _ruleDialog;

        #endregion Private Variables

        #region Constructor

        public CondMsgReport(IAlbeNixEmailComponent component)
		{
			_component = component;

            // The condition is offered only for the eight license application types listed here,
            // and any other type leaves it invalid.
            _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.EmailSecurity || 
                               component.Installation.License.Application == LicenseApplicationTypeEnum.Dual || 
                               component.Installation.License.Application == LicenseApplicationTypeEnum.EmailSecurityExchange || 
                               component.Installation.License.Application == LicenseApplicationTypeEnum.Archiving ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.ArchivingFileServer || 
                               component.Installation.License.Application == LicenseApplicationTypeEnum.ArchivingCentral ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.TripleExchange ||
                               component.Installation.License.Application == LicenseApplicationTypeEnum.DualExchange);

            _orderId = 21;

            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");

            _conditionConstant = RuleConditionEnum.MessageReport;

            _exceptionConstant = RuleConditionEnum.EXMessageReport;

            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_NAME");

            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_DESC");

            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_UNSELECTED_DESC");

            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREPORT_SELECTED_DESC");

            _needData = true;

            // Repeats the field initializer's value, so ArchivingCondition reports true for this
            // condition.
            _archivingCondition = true;

            _ruleDialog = null;                   // dialog will only be created if RuleDialog property is referenced

            // Starting from the reset state makes ConditionData and ExceptionData empty strings,
            // never null, so both HasData checks report false and the dialog's SetData receives a
            // string it can search.
            ResetConditionSelection();

            ResetExceptionSelection();
        }

        #endregion Constructor

        #region Public Instance Methods

        /// <summary>
        /// Accepts the all-rules, inbound and archiving rule types and returns false for every
        /// other value; the switch and the trailing if together act as one membership test.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            switch (type)
            {
                case RuleTypeEnum.AllType:
                case RuleTypeEnum.EX_InboundType:
                    return true;
                default:
                    break;
            }

            if (type == RuleTypeEnum.ArchivingType)
            {
                return true;
            }

            return false;
        }

        #endregion Public Instance Methods

        #region ICondition Members

        /// <summary>
        /// One control instance serves both condition and exception editing, because each Update
        /// method loads its own data into it through SetData before reading it back.
        /// </summary>
        public UserControl RuleDialog
        {
            get
            {
                // create the dialog if it hasn't already been created
                if (_ruleDialog == null)
                    _ruleDialog = new ucCondMsgReport(this);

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
            // Treats null and empty alike: false right after ResetConditionSelection, true once
            // the dialog has produced a string such as "D".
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
        /// Clears the flag and both strings together so the data and its description never
        /// disagree.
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
        /// Round-trips the stored data through the dialog: SetData ticks the checkboxes from
        /// _conditionData, then GetData rebuilds both the data and its description from them. For
        /// example, stored "DS" comes back as "SD", because the dialog emits letters in a fixed
        /// order. Reading RuleDialog here creates the control if it does not exist yet.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);

            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }

        /// <summary>
        /// Same round trip over the exception fields; since the dialog is shared, its checkboxes
        /// are overwritten by whichever Update method ran last.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);

            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }

        #endregion ICondition Members
    }
}
