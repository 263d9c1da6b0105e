/*
 * Describes one rule condition, with a matching exception, for the rules editor. Its fixed
 * metadata comes from localized resources in the constructor. Its per-rule state is a selected
 * flag plus a data string and a readable description, kept separately for the condition side and
 * the exception side. Editing goes through one lazily created ucCondFileInWordFilter dialog: the
 * Update methods feed it the stored data through SetData and read back both data and description
 * through GetData. The constructor calls both Reset methods, so a new instance starts unselected,
 * with empty strings rather than null.
 */
using System.Windows.Forms;
using System.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// File in Word Filter condition.
	/// </summary>
	public class CondFileInWordFilter : ICondition
	{
		/// <summary>
		/// Kept so the two Update methods can pass it to the dialog's SetData.
		/// </summary>
		private IAlbeNixEmailComponent	_component;

		/// <summary>
		/// Fixed at construction from the installation's license. It is true only for the Gateway,
		/// Enterprise, Domino and ExchPlugIn application types, and false for any other.
		/// </summary>
		private bool					_LicenseIsValid;		

		private int				_orderId;
		private string			_category;
		private RuleConditionEnum _conditionConstant;
		private RuleConditionEnum _exceptionConstant;
		private string			_name;
		private string			_description;
		private bool			_conditionSelected;
		private bool			_exceptionSelected;

		private string			_conditionData;
		private string			_conditionDataDescription;
		private string			_exceptionData;
		private string			_exceptionDataDescription;

		private string			_unselectedDescription;
		private string			_selectedDescription;

		private bool			_needData;
		private bool			_archivingCondition;

		private UserControl		_ruleDialog					= null;

		public CondFileInWordFilter(IAlbeNixEmailComponent component)
		{
			_component	= component;
			switch (component.Installation.License.Application)
			{
				case (LicenseApplicationTypeEnum.Gateway):		_LicenseIsValid = true; break;
				case (LicenseApplicationTypeEnum.Enterprise):	_LicenseIsValid = true; break;
				case (LicenseApplicationTypeEnum.Domino):		_LicenseIsValid = true; break;
				case (LicenseApplicationTypeEnum.ExchPlugIn):	_LicenseIsValid = true; break;
				default:										_LicenseIsValid = false; break;
			}

			_orderId				= 54;
			_category				= ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_FILE");
			_conditionConstant		= RuleConditionEnum.CondFileInWordFilter;
			_exceptionConstant		= RuleConditionEnum.ExcepFileInWordFilter;
			_name					= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEWORDPHRASE_NAME");
			_description			= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEWORDPHRASE_DESC");
			_unselectedDescription	= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEWORDPHRASE_UNSELECTED_DESC");
			_selectedDescription	= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEWORDPHRASE_SELECTED_DESC");
			_needData				= true;
			_archivingCondition		= true;

			ResetConditionSelection();
			ResetExceptionSelection();
		}
				
		/// <summary>
		/// Only Inbound and Outbound rules accept this condition; every other rule type gets false.
		/// </summary>
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			if ((type == RuleTypeEnum.Inbound) ||
				(type == RuleTypeEnum.Outbound))
				return true;
			else
				return false;
		}	
		
		public UserControl RuleDialog
		{
			get 
			{
				// Created on first access and then reused, so the condition and exception paths
				// share one dialog instance.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondFileInWordFilter(this);
				}
				return _ruleDialog;
			}
		}

		public bool LicenseIsValid
		{
			get {return _LicenseIsValid;}
		}		
		
		public int OrderId
		{
			get {return _orderId;}
		}

		public string Category
		{
			get {return _category;}
		}

		public RuleConditionEnum ConditionConstant
		{
			get {return _conditionConstant;}
		}
		
		public RuleConditionEnum ExceptionConstant
		{
			get {return _exceptionConstant;}
		}

		public string Name
		{
			get {return _name;}
		}

		public string Description
		{
			get {return _description;}
		}
		
		public bool ConditionSelected
		{
			get {return _conditionSelected;}
			set {_conditionSelected = value;}
		}

		public bool ExceptionSelected
		{
			get {return _exceptionSelected;}
			set {_exceptionSelected = value;}
		}

		/// <summary>
		/// False for null or an empty string, so a condition that has just been reset reports no
		/// data. A string of only whitespace still counts as data.
		/// </summary>
		public bool ConditionHasData
		{
			get {return ((_conditionData != null) && (_conditionData != ""));}
		}

		public bool ExceptionHasData
		{
			get {return ((_exceptionData != null) && (_exceptionData != ""));}
		}

		public string ConditionData
		{
			get {return _conditionData;}
			set {_conditionData = value;}
		}

		public string ConditionDataDescription
		{
			get {return _conditionDataDescription;}
			set {_conditionDataDescription = value;}
		}

		public string ExceptionData
		{
			get {return _exceptionData;}
			set {_exceptionData = value;}
		}

		public string ExceptionDataDescription
		{
			get {return _exceptionDataDescription;}
			set {_exceptionDataDescription = value;}
		}

		public string UnselectedDescription
		{
			get {return _unselectedDescription;}
		}

		public string SelectedDescription
		{
			get {return _selectedDescription;}
		}

		public bool NeedData
		{
			get {return _needData;}
		}

		public bool ArchivingCondition
		{
			get {return _archivingCondition;}
		}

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
		/// Round-trips the stored condition data through the shared dialog. SetData loads the data,
		/// then GetData overwrites both the data and its description with what the dialog reports,
		/// so the description is rebuilt from the data. Because the dialog is shared, it is left
		/// holding the condition data afterwards.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);	
			(RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}

		/// <summary>
		/// Does the same round trip as for the condition, but on the exception fields. After this
		/// call the shared dialog holds the exception data.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);	
			(RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}
	}
}
