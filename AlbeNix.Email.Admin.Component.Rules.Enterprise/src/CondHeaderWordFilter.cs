using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Header Word Filter condition
    /// </summary>
    public class CondHeaderWordFilter : ICondition
    {
        #region CONSTRUCTOR: HeaderWordFilter
        /// <summary>
        /// Constructor
        /// </summary>
        public CondHeaderWordFilter(IAlbeNixEmailComponent component)
        {
            // The constructor reads component.Installation.License right away, so the component
            // and its installation and license must already be set up when this condition is
            // created.
            _component = component;

            // Set basic elements of the header word filter condition
            _LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.LoadGenerator
                || component.Installation.License.Application == LicenseApplicationTypeEnum.Standalone
                || component.Installation.License.Application == LicenseApplicationTypeEnum.HostedArchived
                || component.Installation.License.Application == LicenseApplicationTypeEnum.InlineAntiSpam;
            // Conditions are sorted on this number, so it must keep its place relative to the
            // OrderId values of the other conditions in the list.
            _orderId = 25;
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_HEADERS");
            // These two values are what gets stored in the database. Condition and exception use
            // different constants, so the same filter can appear on both sides of one rule without
            // clashing.
            _conditionConstant = RuleConditionEnum.CheckHeaderWord;
            _exceptionConstant = RuleConditionEnum.CheckHeaderWordException;
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERWORDPHRASE_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERWORDPHRASE_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERWORDPHRASE_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERWORDPHRASE_SELECTED_DESC");

            // True means selecting this condition is not enough on its own. The user must also
            // enter header words or phrases in the dialog.
            _needData = true;
            // True lets the archiving rules offer this condition as well. They simply filter the
            // same set of conditions.
            _archivingCondition = true;

            // Reset data and selection flags
            _ruleDialog = null;
            // Both resets run so that every selection flag starts false and every data string
            // starts out empty rather than null.
            ResetConditionSelection();
            ResetExceptionSelection();
        }
        #endregion

        #region METHOD: RuleTypeIsValid
        /// <summary>
        /// Validate the Rule Type 
        /// </summary>
        /// <remarks>Only the Header Rule Type is valid.</remarks>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Only Header rule types are valid
            return type == RuleTypeEnum.Header;
        }
        #endregion

        #region PROPERTY: RuleDialog
        /// <summary>
        /// Header Word Filter Rule User Control Dialog
        /// </summary>
        /// <returns>User Control.</returns>
        public UserControl RuleDialog
        {
            get
            {
                // The dialog is built on first use and then kept, so every later access, including
                // both Update methods, works on the same control. It is never rebuilt when the
                // selection is reset.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondHeaderWordFilter(this);
                }

                return _ruleDialog;
            }
        }
        #endregion

        #region PROPERTY: LicenseIsValid
        /// <summary>
        /// Is the license valid to use this condition in the current version of PP4.
        /// Some of the older versions of PP3.0 do not support all the conditions in
        /// later versions of PP3.0.  Therefore, if the condition was not available
        /// in the current product and license, the condition should not be available
        /// in the Admin Console.
        /// </summary>
        /// <returns>true if valid; false if not.</returns>
        public bool LicenseIsValid
        {
            // This value is worked out once in the constructor from the license application type,
            // so a license change after creation only takes effect on a newly created condition.
            get { return _LicenseIsValid; }
        }
        #endregion

        #region PROPERTY: OrderId
        /// <summary>
        /// The Sorting Order for this Condition Rule
        /// </summary>
        /// <returns>int</returns>
        /// <remarks>Each new Rule Type must have the proper order Id or numerically correct order</remarks>
        public int OrderId
        {
            get { return _orderId; }
        }
        #endregion

        #region PROPERTY: Category
        /// <summary>
        /// The Category of the Header Word Filter Condition
        /// </summary>
        /// <returns>string</returns>
        public string Category
        {
            get { return _category; }
        }
        #endregion

        #region PROPERTY: ConditionConstant & ExceptionConstant
        /// <summary>
        /// Value of the database constant that needs to be stored for this condition tag.
        /// As more conditions are supported in the UI, they must be added to this Enum.
        /// </summary>
        /// <returns>RuleConditionEnum</returns>
        public RuleConditionEnum ConditionConstant
        {
            get { return _conditionConstant; }
        }
        public RuleConditionEnum ExceptionConstant
        {
            get { return _exceptionConstant; }
        }
        #endregion

        #region PROPERTY: Name & Description
        /// <summary>
        /// Short name for this condition rule.
        /// </summary>
        /// <returns>string</returns>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Full description (place holders) for this condition rule.
        /// </summary>
        /// <returns>string</returns>
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region PROPERTY: ConditionSelected & ExceptionSelected
        /// <summary>
        /// True if the condition was selected by the user.
        /// </summary>
        /// <returns>bool</returns>
        public bool ConditionSelected
        {
            get { return _conditionSelected; }
            // The selected flag is kept apart from the data. A condition can be selected while its
            // data is still empty, and the summary switches between the selected and unselected
            // descriptions based on this state.
            set { _conditionSelected = value; }
        }
        public bool ExceptionSelected
        {
            get { return _exceptionSelected; }
            set { _exceptionSelected = value; }
        }
        #endregion

        #region PROPERTY: ConditionHasData & ExceptionHasData
        /// <summary>
        /// True if the condition data was selected by the user.
        /// </summary>
        /// <returns>bool</returns>
        public bool ConditionHasData
        {
            // Null and empty both count as having no data, so a reset or a cleared value reads as
            // "no data".
            get { return !String.IsNullOrEmpty(_conditionData); }
        }
        public bool ExceptionHasData
        {
            get { return !String.IsNullOrEmpty(_exceptionData); }
        }
        #endregion

        #region PROPERTY: ConditionData, ConditionDataDescription, ExceptionData, ExceptionDataDescription
        /// <summary>
        /// The identifying data for the condition (Header Word List keys).
        /// </summary>
        /// <returns>string</returns>
        public string ConditionData
        {
            get { return _conditionData; }
            // The stored value is not checked here. It is only normalised when
            // UpdateConditionDataDescription runs it through the dialog.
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
        #endregion

        #region PROPERTY: UnselectedDescription & SelectedDescription
        /// <summary>
        /// The Condition Description that must be used in the Rule Summary before defining data
        /// </summary>
        /// <returns>string</returns>
        public string UnselectedDescription
        {
            get { return _unselectedDescription; }
        }

        /// <summary>
        /// The Condition Description that must be used in the Rule Summary once data has been defined
        /// </summary>
        /// <returns>string</returns>
        public string SelectedDescription
        {
            get { return _selectedDescription; }
        }
        #endregion

        #region PROPERTY: NeedData
        /// <summary>
        /// False if the condition data does not need user-defined data.  These conditions
        /// are simply selectable and require no further attention.  Examples are: 
        /// bypass attachment scan, inbound, outbound, internal, etc.
        /// </summary>
        /// <returns>bool</returns>
        public bool NeedData
        {
            get { return _needData; }
        }
        #endregion

        #region PROPERTY: ArchivingCondition
        /// <summary>
        /// True if the condition is applicable to archiving rules.  Most conditions
        /// will be TRUE. No additional work is necessary to have the items show up in
        /// the archiving rules. They use the Condition sub-directory but simply filter
        /// which conditions to show the Admin.
        /// </summary>
        /// <returns>bool</returns>
        public bool ArchivingCondition
        {
            get { return _archivingCondition; }
        }
        #endregion

        #region METHOD: ResetConditionSelection & ResetExceptionSelection
        /// <summary>
        /// Reset all condition data and selection flag.
        /// </summary>
        /// <remarks>
        /// Most condition rules only need a reset method.  However, some 
        /// conditions (e.g., like the one intialized below) require two 
        /// resets because they are working with 2 sets of condition data.
        /// </remarks> 
        public void ResetConditionSelection()
        {
            _conditionSelected = false;
            // An empty string rather than null keeps the data and its description usable as
            // strings before the user enters anything.
            _conditionData = "";
            _conditionDataDescription = "";
        }
        public void ResetExceptionSelection()
        {
            // This resets only the exception side and leaves the condition data as it is.
            _exceptionSelected = false;
            _exceptionData = "";
            _exceptionDataDescription = "";
        }
        #endregion

        #region METHOD: UpdateConditionDataDescription & UpdateExceptionDataDescription
        /// <summary>
        /// Based on the data selected by the user, update the data and data description.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }
        /// <summary>
        /// Both Update methods send the stored data into the one shared dialog and read back the
        /// data and its description, so the dialog may rewrite the stored string as well as the
        /// description. Since condition and exception share that dialog, whichever Update ran last
        /// decides what it currently shows.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
        #endregion

        #region Private Members
        // Component
        private IAlbeNixEmailComponent _component;

        // DATA
        private bool _LicenseIsValid;
        private int _orderId;
        private string _category;
        private RuleConditionEnum _conditionConstant;
        private RuleConditionEnum _exceptionConstant;
        private string _name;
        private string _description;

        // State data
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

        // User Control that this condition uses to offer the interface for editing the condition data.
        private UserControl _ruleDialog;
        #endregion
    }
}
