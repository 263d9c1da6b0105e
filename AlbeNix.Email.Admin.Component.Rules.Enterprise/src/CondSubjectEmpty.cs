/*
 * Describes the rule condition that matches messages whose subject has no text, a condition that
 * carries no data of its own. Fixed catalogue values (names, category, enum constants, license
 * flag) are set once in the constructor, while a selected flag, data and description are kept
 * separately for the condition and the exception side and cleared by the Reset methods. The edit
 * control is built lazily and cached; because that control ignores its input and returns empty
 * strings, the Update methods always leave data and description empty.
 */
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondSubjectEmpty : QuariTo.AlbeNix.Email.Data.Common.ICondition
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
		/// Stays null until RuleDialog is first read; the one instance then serves both the
		/// condition and the exception paths.
		/// </summary>
		private System.Windows.Forms.UserControl _ruleDialog;

		public CondSubjectEmpty(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component)
		{
			_component = component;
			// True only for these four license application types and false for any other; computed
			// once, so a later license change is not reflected here.
			_LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.FullFeatured ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.FullFeaturedMessageStore ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseMessageStore;
			_orderId = 27;
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_SUBJECT");
			_conditionConstant = QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum.SubjectHasNoText;
			_exceptionConstant = QuariTo.AlbeNix.Email.Data.Common.RuleConditionEnum.ExceptionSubjectHasNoText;
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTISMISSING_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTISMISSING_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTISMISSING_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_SUBJECTISMISSING_SELECTED_DESC");
			// No data is asked for, which matches an edit control whose GetData always returns
			// empty strings.
			_needData = false;
			_archivingCondition = true;
			_ruleDialog = null;
			// Resetting both sides starts every data and description field as an empty string
			// rather than null, so both HasData properties begin false.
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
			// Accepted for exactly two rule types, all messages and messages from internal senders
			// to external recipients; any other value returns false.
			return (type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.AllMessages ||
							type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.MessagesFromInternalSendersToExternalRecipients);
		}
		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				// Built on first access and reused afterwards.
				if (_ruleDialog == null)
					_ruleDialog = new QuariTo.AlbeNix.Email.Admin.Component.ucCondSubjectEmpty(this);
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
			// Since the edit control only ever yields empty data, this stays false unless a caller
			// assigns a non-empty string directly.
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
		/// Selection, data and description are cleared together so no stale data text survives a
		/// deselect.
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
		/// SetData ignores its input and GetData returns empty strings, so this round trip always
		/// ends with both the condition data and its description empty.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			(RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).SetData(_component, _conditionData);
			(RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
			return;
		}
		/// <summary>
		/// Same round trip over the exception fields, with the same result: both end up empty.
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
