using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Rule condition that matches messages asking for a read receipt. It takes no data, so its
	/// data and description strings stay empty.
	/// </summary>
	public class CondReadReq : ICondition
	{
		#region Private Member Variables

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
		private System.Windows.Forms.UserControl _ruleDialog;

		#endregion


		public CondReadReq(IAlbeNixEmailComponent component)
		{
			#region Initialize Member Variables

			_component = component;
			// Worked out once, here. Any other license application turns the condition off for the
			// life of this instance. The component and its license must be non-null here.
			_LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchiverDLT ||
			                  component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchiverLTO ||
			                  component.Installation.License.Application == LicenseApplicationTypeEnum.EmailArchiverST ||
			                  component.Installation.License.Application == LicenseApplicationTypeEnum.PrivacyTR;
			_orderId = 19;
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			_conditionConstant = RuleConditionEnum.CondMessageHasReadReceiptRequest;
			_exceptionConstant = RuleConditionEnum.ExceptMessageHasReadReceiptRequest;
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREADREQ_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREADREQ_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREADREQ_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGREADREQ_SELECTED_DESC");
			// Nothing to enter, so the rule editor has no settings to collect for this condition.
			_needData = false;
			_archivingCondition = true;
			_ruleDialog = null;

			#endregion

			#region Reset Selection

			// Start unselected, with empty strings rather than null, so both HasData properties
			// read false from the first call.
			ResetConditionSelection();

			ResetExceptionSelection();

			#endregion
		}


		#region ICondition Members

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			#region Implementation

			// Only archiving rules may offer this condition. Every other rule type rejects it.
			return type == RuleTypeEnum.ArchivingRule;

			#endregion
		}

		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				#region Implementation

				// Built on first use and then reused. Both update methods drive this one panel
				// instance.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondDelivReq(this);
				}

				return _ruleDialog;

				#endregion
			}
		}

		public bool LicenseIsValid
		{
			get
			{
				#region Implementation

				return _LicenseIsValid;

				#endregion
			}
		}

		public int OrderId
		{
			get
			{
				#region Implementation

				return _orderId;

				#endregion
			}
		}

		public string Category
		{
			get
			{
				#region Implementation

				return _category;

				#endregion
			}
		}

		public RuleConditionEnum ConditionConstant
		{
			get
			{
				#region Implementation

				return _conditionConstant;

				#endregion
			}
		}

		public RuleConditionEnum ExceptionConstant
		{
			get
			{
				#region Implementation

				return _exceptionConstant;

				#endregion
			}
		}

		public string Name
		{
			get
			{
				#region Implementation

				return _name;

				#endregion
			}
		}

		public string Description
		{
			get
			{
				#region Implementation

				return _description;

				#endregion
			}
		}

		public bool ConditionSelected
		{
			get
			{
				#region Implementation

				return _conditionSelected;

				#endregion
			}
			set
			{
				#region Implementation

				_conditionSelected = value;

				#endregion
			}
		}

		public bool ExceptionSelected
		{
			get
			{
				#region Implementation

				return _exceptionSelected;

				#endregion
			}
			set
			{
				#region Implementation

				_exceptionSelected = value;

				#endregion
			}
		}

		public bool ConditionHasData
		{
			get
			{
				#region Implementation

				// Empty and null both count as no data. The reset methods leave "", which reads as
				// no data here.
				return (!string.IsNullOrEmpty(_conditionData));

				#endregion
			}
		}

		public bool ExceptionHasData
		{
			get
			{
				#region Implementation

				return (!string.IsNullOrEmpty(_exceptionData));

				#endregion
			}
		}

		public string ConditionData
		{
			get
			{
				#region Implementation

				return _conditionData;

				#endregion
			}
			set
			{
				#region Implementation

				_conditionData = value;

				#endregion
			}
		}

		public string ConditionDataDescription
		{
			get
			{
				#region Implementation

				return _conditionDataDescription;

				#endregion
			}
			set
			{
				#region Implementation

				_conditionDataDescription = value;

				#endregion
			}
		}

		public string ExceptionData
		{
			get
			{
				#region Implementation

				return _exceptionData;

				#endregion
			}
			set
			{
				#region Implementation

				_exceptionData = value;

				#endregion
			}
		}

		public string ExceptionDataDescription
		{
			get
			{
				#region Implementation

				return _exceptionDataDescription;

				#endregion
			}
			set
			{
				#region Implementation

				_exceptionDataDescription = value;

				#endregion
			}
		}

		public string UnselectedDescription
		{
			get
			{
				#region Implementation

				return _unselectedDescription;

				#endregion
			}
		}

		public string SelectedDescription
		{
			get
			{
				#region Implementation

				return _selectedDescription;

				#endregion
			}
		}

		public bool NeedData
		{
			get
			{
				#region Implementation

				return _needData;

				#endregion
			}
		}

		public bool ArchivingCondition
		{
			get
			{
				#region Implementation

				return _archivingCondition;

				#endregion
			}
		}

		public void ResetConditionSelection()
		{
			#region Implementation

			_conditionSelected = false;
			// Empty string, not null, so callers reading ConditionData get a string.
			_conditionData = "";
			_conditionDataDescription = "";

			#endregion
		}

		public void ResetExceptionSelection()
		{
			#region Implementation

			_exceptionSelected = false;
			_exceptionData = "";
			_exceptionDataDescription = "";

			#endregion
		}

		/// <summary>
		/// Passes the stored data through the panel and takes back what it returns. The panel
		/// always returns empty strings, so this clears both the data and the description. The
		/// first call also creates the panel.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			#region Implementation

			((ucCondDelivReq) RuleDialog).SetData(_component, _conditionData);
			((ucCondDelivReq) RuleDialog).GetData(out _conditionData, out _conditionDataDescription);

			#endregion
		}

		/// <summary>
		/// Same round trip as the condition side. The exception data and description come back
		/// empty.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			#region Implementation

			((ucCondDelivReq) RuleDialog).SetData(_component, _exceptionData);
			((ucCondDelivReq) RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);

			#endregion
		}

		#endregion
	}
}
