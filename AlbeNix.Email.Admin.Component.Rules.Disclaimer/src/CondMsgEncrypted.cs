/*
 * Describes one rule condition for the rules wizard, tied to the MessageEncrypted and
 * Exists_MessageEncrypted constants. It holds fixed metadata read from resource strings, a license
 * flag worked out once from the installation, and separate selected, data and description state
 * for its use as a condition and as an exception. Wizard pages such as ucStep4 read LicenseIsValid
 * and RuleTypeIsValid to decide whether to list it, set ExceptionSelected from check boxes and
 * call the Reset methods when a box is unticked. Its settings dialog is built on first access to
 * RuleDialog and then reused to turn stored data into a description.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.OptionList;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondMsgEncrypted:ICondition
	{
		#region Members
		IAlbeNixEmailComponent		_component;
		bool							_LicenseIsValid;
		int								_orderId;
		string							_category;
		RuleConditionEnum				_conditionConstant;
		RuleConditionEnum				_exceptionConstant;
		string							_name;
		string							_description;
		bool							_conditionSelected;
		bool							_exceptionSelected;
		string							_conditionData;
		string							_conditionDataDescription;
		string							_exceptionData;
		string							_exceptionDataDescription;
		string							_unselectedDescription;
		string							_selectedDescription;
		bool							_needData;
		bool							_archivingCondition;
		System.Windows.Forms.UserControl _ruleDialog;
		#endregion
		#region Construction
		public CondMsgEncrypted(IAlbeNixEmailComponent component)
		{
			_component=component;
			
			// True only when the license application is one of these seven types. Any other type
			// keeps ucStep4 from listing the condition. The value is taken once here, so a license
			// change after construction does not reach this object.
			_LicenseIsValid=	(_component.Installation.License.Application==LicenseApplicationTypeEnum.BusinessEmailSecurity) ||
				(_component.Installation.License.Application==LicenseApplicationTypeEnum.InterceptMode) ||
				(_component.Installation.License.Application==LicenseApplicationTypeEnum.ArchiveMode) ||
				(_component.Installation.License.Application==LicenseApplicationTypeEnum.EmailSecurity) ||
				(_component.Installation.License.Application==LicenseApplicationTypeEnum.ArchiveExchange) ||
				(_component.Installation.License.Application==LicenseApplicationTypeEnum.InterceptExchange) ||
				(_component.Installation.License.Application==LicenseApplicationTypeEnum.WhistleBlowerExchange);
			_orderId=10;
			_category=ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			// There are two distinct constants, one for use as a condition and one for use as an
			// exception. ucStep4 passes the exception constant's ToString() text when it opens the
			// description dialog.
			_conditionConstant=RuleConditionEnum.MessageEncrypted;
			_exceptionConstant=RuleConditionEnum.Exists_MessageEncrypted;
			_name=ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGENCRYPTED_NAME");
			_description=ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGENCRYPTED_DESC");
			_unselectedDescription=ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGENCRYPTED_UNSELECTED_DESC");
			_selectedDescription=ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGENCRYPTED_SELECTED_DESC");
			// Because NeedData is false, ucStep4 never opens the description dialog when this
			// condition is ticked as an exception.
			_needData=false;
			_archivingCondition=true;
			_ruleDialog=null;
			// Both resets run here, so the data fields start as empty strings rather than null and
			// both selections start as false.
			ResetConditionSelection();
			ResetExceptionSelection();
		}
		#endregion
		#region Methods
		/// <summary>
		/// Only general archiving rules and general mirror rules accept this condition. ucStep4
		/// lists it as an exception only when both this method and LicenseIsValid return true.
		/// </summary>
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			return (type==RuleTypeEnum.GeneralArchivingRule) || (type==RuleTypeEnum.GeneralMirrorRule);
		}
		#endregion
		#region Events
		#endregion
		#region EventHandlers
		#endregion
		#region Properties
		/// <summary>
		/// The dialog is created on first read and cached, so later reads and both Update methods
		/// work on the same instance, which is given this condition.
		/// </summary>
		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				if (_ruleDialog==null)
				{
					_ruleDialog=new ucCondMsgEncrypted(this);
				}
				return _ruleDialog;
			}
		}
		public bool LicenseIsValid
		{
			get
			{
				return _LicenseIsValid;
			}
		}
		public int OrderId
		{
			get
			{
				return _orderId;
			}
		}
		public string Category
		{
			get
			{
				return _category;
			}
		}
		public RuleConditionEnum ConditionConstant
		{
			get
			{
				return _conditionConstant;
			}
		}
		public RuleConditionEnum ExceptionConstant
		{
			get
			{
				return _exceptionConstant;
			}
		}
		public string Name
		{
			get
			{
				return _name;
			}
		}
		public string Description
		{
			get
			{
				return _description;
			}
		}
		public bool ConditionSelected
		{
			get
			{
				return _conditionSelected;
			}
			set
			{
				_conditionSelected=value;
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
				_exceptionSelected=value;
			}
		}
		/// <summary>
		/// Null and empty both count as no data. After a reset the field is empty, so this returns
		/// false.
		/// </summary>
		public bool ConditionHasData
		{
			get
			{
				return !String.IsNullOrEmpty(_conditionData);
			}
		}
		public bool ExceptionHasData
		{
			get
			{
				return !String.IsNullOrEmpty(_exceptionData);
			}
		}
		public string ConditionData
		{
			get
			{
				return _conditionData;
			}
			set
			{
				_conditionData=value;
			}
		}
		public string ConditionDataDescription
		{
			get
			{
				return _conditionDataDescription;
			}
			set
			{
				_conditionDataDescription=value;
			}
		}
		public string ExceptionData
		{
			get
			{
				return _exceptionData;
			}
			set
			{
				_exceptionData=value;
			}
		}
		public string ExceptionDataDescription
		{
			get
			{
				return _exceptionDataDescription;
			}
			set
			{
				_exceptionDataDescription=value;
			}
		}
		public string UnselectedDescription
		{
			get
			{
				return _unselectedDescription;
			}
		}
		public string SelectedDescription
		{
			get
			{
				return _selectedDescription;
			}
		}
		public bool NeedData
		{
			get
			{
				return _needData;
			}
		}
		public bool ArchivingCondition
		{
			get
			{
				return _archivingCondition;
			}
		}
		public void ResetConditionSelection()
		{
			_conditionSelected=false;
			_conditionData="";
			_conditionDataDescription="";
		}
		/// <summary>
		/// ucStep4 calls this when an exception box is unticked. It clears the data and description
		/// along with the flag, so ExceptionHasData becomes false.
		/// </summary>
		public void ResetExceptionSelection()
		{
			_exceptionSelected=false;
			_exceptionData="";
			_exceptionDataDescription="";
		}
		/// <summary>
		/// Pushes the stored data into the shared dialog, then reads both data and description back
		/// into the fields. The order matters because GetData overwrites _conditionData. Both casts
		/// need RuleDialog to be a ucBaseRuleDialog, or an InvalidCastException is thrown.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _conditionData);
			((ucBaseRuleDialog)RuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}
		/// <summary>
		/// Does the same round trip on the exception fields. Condition data and exception data stay
		/// apart even though both go through one dialog.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _exceptionData);
			((ucBaseRuleDialog)RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}
		#endregion
	}
}
