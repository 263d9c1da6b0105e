/*
 * Describes a database-trigger rule condition and its matching exception for the admin rule
 * editor. The constructor reads the license and string resources once to fix the metadata, then
 * clears both selections. The editor sets the selection flags and data strings through the
 * setters. The two Update methods pass the stored data through one lazily created dialog control,
 * which writes the data and a readable description back into the fields. The condition path and
 * the exception path share that single control.
 */
using System;
using System.Text;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class CondDBTrigger : ICondition
    {
        #region HEADER
        // ----------------------------------------------------------------------------
        private IAlbeNixEmailComponent _component;

        /// <summary>
        /// Computed once in the constructor, so a later license change does not show up through
        /// LicenseIsValid.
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

        private UserControl _ruleDialog;
        // ----------------------------------------------------------------------------
        #endregion

        #region CONSTRUCTOR
        // ----------------------------------------------------------------------------
        public CondDBTrigger(IAlbeNixEmailComponent component)
        {
            _component = component;

            // True only when the license application is one of these eight values; any other value
            // gives false. The component, its Installation and its License must be non-null here,
            // or construction fails.
            _LicenseIsValid = (
                component.Installation.License.Application == LicenseApplicationTypeEnum.ARCHIVEONLY ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.MBS ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.WEBHARVEST ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.MESSAGEBACKUP ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.ARCHIVEONLY_MESSAGEBACKUP ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.ARCHIVEONLY_WEBHARVEST ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.MESSAGEBACKUP_WEBHARVEST ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.ARCHIVEONLY_MESSAGEBACKUP_WEBHARVEST);

            _orderId = 65;
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
            _conditionConstant = RuleConditionEnum.DBTRIGGER;
            _exceptionConstant = RuleConditionEnum.EXCEPTION_DBTRIGGER;
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_DBTRIGGER_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_DBTRIGGER_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_DBTRIGGER_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_DBTRIGGER_SELECTED_DESC");
            // Reported through NeedData; ConditionHasData and ExceptionHasData separately report
            // whether data is actually present.
            _needData = true;
            _archivingCondition = true;

            // Left null so the control is built only on the first read of RuleDialog.
            _ruleDialog = null;

            // Both resets set the data strings to "" rather than leaving them null. A new instance
            // therefore reports no data, and the Update methods pass "" to the dialog.
            ResetConditionSelection();
            ResetExceptionSelection();
        }
        // ----------------------------------------------------------------------------
        #endregion

        #region METHODS
        // ----------------------------------------------------------------------------
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Only these three rule types accept this condition. Any other value, including enum
            // members added later, falls to false.
            switch (type)
            {
                case RuleTypeEnum.ACTIVEMONITORING: return true;
                case RuleTypeEnum.MDA: return true;
                case RuleTypeEnum.VIRUSCHECK: return true;
                default: return false;
            }
        }
        // ----------------------------------------------------------------------------
        #endregion

        #region ICONDITION IMPLEMENTATION
        // ----------------------------------------------------------------------------
        public UserControl RuleDialog
        {
            get
            {
                // Built on first access and then reused, so every caller and both Update methods
                // work on the same control. It receives this condition instance.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondDBTrigger(this);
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
        /// Null and "" both count as no data, so setting ConditionData to null reads the same as a
        /// reset.
        /// </summary>
        public bool ConditionHasData
        {
            get { return (!String.IsNullOrEmpty(_conditionData)); }
        }
        public bool ExceptionHasData
        {
            get { return (!String.IsNullOrEmpty(_exceptionData)); }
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
        /// Clears the flag, the data and the description together, so a deselected condition keeps
        /// no stale data or description.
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
        /// Requires RuleDialog to derive from ucBaseRuleDialog. SetData loads the component and the
        /// current condition data into the shared control. GetData then overwrites both the data
        /// and its description through out parameters, so it must run after SetData for the
        /// description to match the data just loaded.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }
        /// <summary>
        /// Same round trip as the condition version, but on the exception fields. Because the
        /// control is shared, this replaces whatever condition data it held from an earlier call.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
        // ----------------------------------------------------------------------------
        #endregion
    }
}
