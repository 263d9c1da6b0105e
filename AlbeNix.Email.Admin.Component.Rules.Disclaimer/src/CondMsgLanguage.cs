/*
 * Defines the rule condition that tests a message's language, together with its exception
 * counterpart, for inbound and internal rules only. It keeps separate selection, data and
 * description for the condition side and the exception side, and both sides share one lazily
 * created editing control. The update methods push the stored data into that control and read data
 * and description back, so the stored text becomes whatever the control reports. License validity
 * is fixed once, at construction.
 */
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondMsgLanguage : ICondition
	{


		IAlbeNixEmailComponent _component;
		bool _LicenseIsValid;
		// Common
		int _orderId;
		string _category;
		RuleConditionEnum _conditionConstant;
		RuleConditionEnum _exceptionConstant;
		// Specific
		string _name;
		string _description;
		bool _conditionSelected;
		bool _exceptionSelected;
		string _conditionData;
		string _conditionDataDescription;
		string _exceptionData;
		string _exceptionDataDescription;
		string _unselectedDescription;
		string _selectedDescription;
		bool _needData;
		bool _archivingCondition;
		System.Windows.Forms.UserControl _ruleDialog;


		public CondMsgLanguage(IAlbeNixEmailComponent component)
		{
			_component = component;

			// Accepts Production, StandAlone, DestinationFilter, all three MultiTenancy types and
			// Hybrid. Evaluation is missing, unlike in the component's own check, so an evaluation
			// installation gets LicenseIsValid false here.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Production) ||
                          (component.Installation.License.Application == LicenseApplicationTypeEnum.StandAlone) ||
                          (component.Installation.License.Application == LicenseApplicationTypeEnum.DestinationFilter) ||
                          (component.Installation.License.Application == LicenseApplicationTypeEnum.MultiTenancyMainInstance) ||
                          (component.Installation.License.Application == LicenseApplicationTypeEnum.MultiTenancyStandbyInstance) ||
                          (component.Installation.License.Application == LicenseApplicationTypeEnum.MultiTenancySubInstance) ||
                          (component.Installation.License.Application == LicenseApplicationTypeEnum.Hybrid);

			// The values set here never change afterwards; only the selection, data and
			// description fields have setters.
			_orderId = 17;
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			_conditionConstant = RuleConditionEnum.MsgIsoOfLanguage;
			_exceptionConstant = RuleConditionEnum.ExceptMsgIsoOfLanguage;
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFLANGUAGE_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFLANGUAGE_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFLANGUAGE_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFLANGUAGE_SELECTED_DESC");
			_needData = true;
			_archivingCondition = true;
			_ruleDialog = null;

			// Starting from a reset leaves data and descriptions as empty strings rather than
			// null, so both HasData properties start out false.
			ResetConditionSelection();
			ResetExceptionSelection();

		}


		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Every other rule type is rejected.
			return type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Internal;
		}


		#region ICondition Members

		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				// Created on first use and then reused for both the condition side and the
				// exception side.
				if (_ruleDialog == null)
					_ruleDialog = new ucCondMsgLanguage(this);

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
			get{return _conditionSelected;}
			set{_conditionSelected = value;}
		}

		public bool ExceptionSelected
		{
			get{return _exceptionSelected;}
			set{_exceptionSelected = value;}
		}
		

		public bool ConditionHasData
		{
			// Both null and empty count as no data, the same as after a reset.
			get{return !string.IsNullOrEmpty(_conditionData);}
		}

		public bool ExceptionHasData
		{
			get{return !string.IsNullOrEmpty(_exceptionData);}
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
			// Selection is cleared together with data and description, so a deselected condition
			// carries no leftover value.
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

		public void UpdateConditionDataDescription()
		{
			//  Set data and get description 
			(RuleDialog as ucBaseRuleDialog).SetData(_component, ConditionData);
			(RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}

		public void UpdateExceptionDataDescription()
		{
			//  Set data and get description 
			(RuleDialog as ucBaseRuleDialog).SetData(_component, ExceptionData);
			(RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}

		#endregion
	}
}
