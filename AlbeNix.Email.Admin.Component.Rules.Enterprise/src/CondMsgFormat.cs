/*
 * Describes the rule condition that matches messages by body format, holding its fixed catalogue
 * values (names, category, enum constants, license flag) and the editable state for its use both
 * as a condition and as an exception. Each side has its own selected flag, data string and
 * description string, which the rule editor reads and writes through the properties and clears
 * with the Reset methods. The edit control is built lazily and cached, and the Update methods push
 * stored data into it and read back the normalised data and its display text.
 */
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondMsgFormat : QuariTo.AlbeNix.Email.Data.Common.ICondition
	{
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

		private bool _LicenseIsValid;
		private int _orderId;
		private string _category;
		private QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum _conditionConstant;
		private QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum _exceptionConstant;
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
		/// Stays null until RuleDialog is first read; after that the one instance serves both the
		/// condition and the exception paths.
		/// </summary>
		private System.Windows.Forms.UserControl _ruleDialog;

		public CondMsgFormat(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component)
		{
			_component = component;
			// True only for these four license application types, and any other value gives false;
			// it is computed once here, so a later license change is not seen by this object.
			_LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.FullFeatured ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.FullFeaturedMessageStore ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseMessageStore;
			_orderId = 12;
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			_conditionConstant = QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum.MessageIsOfFormat;
			_exceptionConstant = QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum.ExceptionMessageIsOfFormat;
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFFORMAT_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFFORMAT_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFFORMAT_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFFORMAT_SELECTED_DESC");
			_needData = true;
			_archivingCondition = true;
			_ruleDialog = null;
			// Resetting both sides leaves every data and description field as an empty string
			// rather than null, so the HasData properties start false and the Update methods never
			// pass SetData a null string.
			ResetConditionSelection();
			ResetExceptionSelection();
			return;
		}

		/////////////////////////////////////////////////////////////////////
		//
		// ICondition
		//
		/////////////////////////////////////////////////////////////////////
		public bool RuleTypeIsValid(QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum type)
		{
			// Only AllMessages accepts this condition; every other RuleTypeEnum value returns
			// false.
			return type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.AllMessages;
		}
		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				// The control is created on first access and reused, so its checkbox state
				// persists between reads.
				if (_ruleDialog == null)
					_ruleDialog = new QuariTo.AlbeNix.Email.Admin.Component.ucCondMsgFormat(this);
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
		public QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum ConditionConstant
		{
			get { return _conditionConstant; }
		}
		public QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum ExceptionConstant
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
			// Null and empty both count as no data, so after a reset this stays false until a
			// non-empty string is assigned.
			get { return !(string.IsNullOrEmpty(_conditionData)); }
		}
		public bool ExceptionHasData
		{
			get { return !(string.IsNullOrEmpty(_exceptionData)); }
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
		/// Selection, data and description are cleared together so a deselected condition keeps no
		/// stale data text.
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
		/// SetData ticks the checkboxes from the stored letters and GetData rebuilds both values
		/// from them, so this order is required and the string comes back normalised: "HP" comes
		/// back as "PH" with two captions joined by a comma, and letters the control does not test
		/// are dropped.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			(RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).SetData(_component, _conditionData);
			(RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
			return;
		}
		/// <summary>
		/// Same round trip over the exception fields; both methods share the one cached control, so
		/// whichever ran last decides what it shows.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			(RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).SetData(_component, _exceptionData);
			(RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
			return;
		}
		/////////////////////////////////////////////////////////////////////
	}
}
