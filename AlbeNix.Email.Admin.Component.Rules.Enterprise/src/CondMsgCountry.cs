/*
 * Describes the message-country rule condition, which appears in two forms: a condition
 * (Msg_Country) and its exception (Msg_NotCountry). Each form keeps its own selected flag, data
 * string and data description, and its reset and update methods touch only those fields. Both
 * forms share one lazily created ucCondMsgCountry dialog, so each update method loads its own
 * form's data into the dialog before reading the result back. The constructor sets fixed metadata
 * and localized texts, then resets both forms.
 */
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
 
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for CondMsgCountry.
	/// </summary>
	public class CondMsgCountry : ICondition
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

		public CondMsgCountry(IAlbeNixEmailComponent component)
		{
			_component = component;

			// Same license gate as the convert-to-plain action: true only for filter, flow,
			// archive or filter-lite. It is evaluated once, at construction.
			_LicenseIsValid = ((component.Installation.License.Application == LicenseApplicationTypeEnum.MessageFilter) ||
				(component.Installation.License.Application == LicenseApplicationTypeEnum.MessageFlow) ||
				(component.Installation.License.Application == LicenseApplicationTypeEnum.MessageArc) ||
				(component.Installation.License.Application == LicenseApplicationTypeEnum.MessageFilterLite));
			// Fixed position 85 in the condition list. OrderId has no setter, so the order cannot
			// change.
			_orderId = 85;
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			_conditionConstant = RuleConditionEnum.Msg_Country;
			_exceptionConstant = RuleConditionEnum.Msg_NotCountry;
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGCOUNTRY_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGCOUNTRY_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGCOUNTRY_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGCOUNTRY_SELECTED_DESC");
			// Country data is required for this condition, unlike the convert-to-plain action.
			_needData = true;
	        _archivingCondition = true;
			_ruleDialog = null;
			// Both resets run so that both forms start unselected with empty strings. As a result,
			// ConditionHasData and ExceptionHasData begin as false.
			ResetConditionSelection();
			ResetExceptionSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Only filter rules accept this condition; archive and stream rules reject it.
			return (type == RuleTypeEnum.Filter);
		}

		public UserControl RuleDialog
		{
			get
			{
				// One dialog instance is created on first access and serves both the condition and
				// the exception form.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondMsgCountry(this);
				}
				return _ruleDialog;
			}
		}

		#region ICondition Members

		public bool LicenseIsValid
		{
			get{ return _LicenseIsValid;}
		}

		public int OrderId
		{
			get{ return _orderId;}
		}

		public string Category
		{
			get{ return _category;}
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
			get{ return _name;}
		}

		public string Description
		{
			get{ return _description;}
		}

		public bool ConditionSelected
		{
			get { return _conditionSelected; }
			set{ _conditionSelected = value;}
		}

		public bool ExceptionSelected
		{
			get { return _exceptionSelected; }
			set { _exceptionSelected = value; }
		}

		public bool ConditionHasData
		{
			// Both null and the empty string count as no data; each reset leaves the empty string.
			get { return ! string.IsNullOrEmpty(_conditionData); }
		}

		public bool ExceptionHasData
		{
			get { return ! string.IsNullOrEmpty(_exceptionData); }
		}

		public string ConditionData
		{
			get { return _conditionData; }
			set{ _conditionData = value;}
		}

		public string ConditionDataDescription
		{
			get { return _conditionDataDescription; }
			set{ _conditionDataDescription = value;}
		}

		public string ExceptionData
		{
			get { return _exceptionData; }
			set{ _exceptionData = value;}
		}

		public string ExceptionDataDescription
		{
			get { return _exceptionDataDescription; }
			set{ _exceptionDataDescription = value;}
		}

		public string UnselectedDescription
		{
			get{ return _unselectedDescription;}
		}

		public string SelectedDescription
		{
			get{ return _selectedDescription;}
		}

		public bool NeedData
		{
			get{ return _needData;}
		}

		public bool ArchivingCondition
		{
			get{ return _archivingCondition;}
		}

		/// <summary>
		/// Clears only the condition form, leaving any exception selection and data untouched.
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
		/// SetData comes first so the shared dialog works on the condition data rather than on
		/// whichever form was loaded last. GetData then overwrites the condition data and
		/// description with what the dialog returns.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
			(RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}

		/// <summary>
		/// The same round trip as the condition update, but it reads and writes only the exception
		/// fields.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
			(RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}

		#endregion
	}
}
