/*
 * Describes one rule condition that can be used either as a positive condition
 * (SubjectWordOrPhrase) or as its exception form (NotSubjectWordOrPhrase), each with its own
 * selected flag, data string and data description. The constructor computes license validity once,
 * loads the localized texts and leaves both forms unselected with empty data. A single editor
 * control is created lazily and shared by both forms. The Update methods pass the stored data
 * through that control and read back both the data and its description, so they must run after
 * data has been assigned.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondSubjectInFilter : ICondition
	{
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
		private UserControl _ruleDialog;

		public CondSubjectInFilter(IAlbeNixEmailComponent component)
		{
			_component = component;
			// Computed once here from eight accepted license application types; any other type
			// makes the condition invalid, and a later license change is not reflected in this
			// instance.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.EmailFilter ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchiving ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchivingAndFilter ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailFilterStd ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailFilterCtx ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailFilterIr ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchivingStd ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchivingCtx);

            // The sort order reuses the numeric value of the condition constant, so ordering among
            // conditions follows the enum's declared values.
            _orderId = (Int32)RuleConditionEnum.SubjectWordOrPhrase;
            _category = AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_SUBJECT");
			_conditionConstant = RuleConditionEnum.SubjectWordOrPhrase;
            _exceptionConstant = RuleConditionEnum.NotSubjectWordOrPhrase;
            _name = AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTWORDPHRASE_NAME");
            _description = AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTWORDPHRASE_DESC"); ;
            _unselectedDescription = AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTWORDPHRASE_UNSELECTED_DESC"); ;
            _selectedDescription = AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTWORDPHRASE_SELECTED_DESC"); ;
            _needData = true;
            _archivingCondition = true;
			_ruleDialog = null;
            // Both resets run here so that the data and description fields start as empty strings
            // rather than null.
            ResetConditionSelection();
            ResetExceptionSelection();
		}

        public Boolean RuleTypeIsValid(RuleTypeEnum type)
		{
            // Only these four rule types accept this condition; any other value returns false.
            return type == RuleTypeEnum.Rule ||
                type == RuleTypeEnum.Marker ||
                type == RuleTypeEnum.TransportRule ||
                type == RuleTypeEnum.TransportMarker;
		}

		public UserControl RuleDialog
		{
			get
			{
				// Created on first access and then reused, so condition and exception editing
				// share one control whose contents reflect whichever data was loaded last.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondSubjectInFilter(this);
				}

				return _ruleDialog;
			}
		}

        public Boolean LicenseIsValid   { get { return _LicenseIsValid; } }
		public Int32   OrderId          { get { return _orderId; } }
        public String  Category         { get { return _category; } }
        public RuleConditionEnum ConditionConstant { get { return _conditionConstant; } }
        public RuleConditionEnum ExceptionConstant { get { return _exceptionConstant; } }
		public String  Name             { get { return _name; } }
		public String  Description      { get { return _description; } }

        public Boolean ConditionSelected        { get { return _conditionSelected; } set { _conditionSelected = value; } }
        public Boolean ExceptionSelected        { get { return _exceptionSelected; } set { _exceptionSelected = value; } }
        /// <summary>
        /// True only for a non-null, non-empty string, and independent of ConditionSelected: a
        /// selected condition can still report no data, for example right after a reset.
        /// </summary>
        public Boolean ConditionHasData         { get { return String.IsNullOrEmpty(_conditionData) ? false : true; } }
        public Boolean ExceptionHasData         { get { return String.IsNullOrEmpty(_exceptionData) ? false : true; } }

        public String ConditionData             { get { return _conditionData; } set { _conditionData = value; } }
        public String ConditionDataDescription  { get { return _conditionDataDescription; } set { _conditionDataDescription = value; } }
        public String ExceptionData             { get { return _exceptionData; } set { _exceptionData = value; } }
        public String ExceptionDataDescription  { get { return _exceptionDataDescription; } set { _exceptionDataDescription = value; } }

		public String UnselectedDescription { get { return _unselectedDescription; } }
		public String SelectedDescription   { get { return _selectedDescription; } }
        public Boolean NeedData             { get { return _needData; } }
        public Boolean ArchivingCondition   { get { return _archivingCondition; } }

        /// <summary>
        /// Sets the flag to false and both strings to "", which makes ConditionHasData false.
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
        /// Loads the stored condition data into the shared dialog, then overwrites both the data
        /// and its description with what the dialog returns, so the saved data may come back
        /// altered by the dialog. The as cast assumes the dialog derives from ucBaseRuleDialog;
        /// otherwise it yields null.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }

        /// <summary>
        /// Uses the same round trip as the condition version, but through the same control
        /// instance, so calling it replaces whatever condition data that control held before.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
            (RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }
	}
}
