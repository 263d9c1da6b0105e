/*
 * Supplies the fixed metadata and stored settings of the message-date rule condition, keeping a
 * selected flag, data string and readable description separately for the condition side and the
 * exception side. License validity is fixed at construction from the installation's license type.
 * A single settings dialog is created on first access and shared by both sides. Each Update method
 * loads one side's data into that dialog and replaces it with what the dialog returns, so callers
 * should read the data and description again afterwards.
 */
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondMsgDate : ICondition
	{
		private IAlbeNixEmailComponent		_component;

		private bool						_LicenseIsValid;					
		private int							_orderId;								
		private string						_category;						
		private RuleConditionEnum			_conditionConstant;				
		private	RuleConditionEnum			_exceptionConstant;				
		private string						_name;		
		private string						_description;	
		private bool						_conditionSelected;
		private bool						_exceptionSelected;
		private	string						_conditionData;
		private string						_conditionDataDescription;
		private	string						_exceptionData;
		private string						_exceptionDataDescription;
		private string						_unselectedDescription;
		private string						_selectedDescription;
		private bool						_needData;							
		private bool						_archivingCondition;							

		private System.Windows.Forms.UserControl	_ruleDialog;

		public CondMsgDate(IAlbeNixEmailComponent component)
		{
			_component					= component;

			// True only for the four listed license application types; any other type disables the
			// condition for the whole lifetime of this object.
			_LicenseIsValid				= (component.Installation.License.Application == LicenseApplicationTypeEnum.PPGold ||
											  component.Installation.License.Application == LicenseApplicationTypeEnum.PPPlatinum ||
											  component.Installation.License.Application == LicenseApplicationTypeEnum.PPPlatinumHc ||
											  component.Installation.License.Application == LicenseApplicationTypeEnum.PPEvaluation); 
			// This is a fixed sort value exposed through OrderId; CondFileSpoofed uses 52.
			_orderId					= 16;	
			_category					= ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");		
			_conditionConstant			= RuleConditionEnum.MsgDate;			
			_exceptionConstant			= RuleConditionEnum.MsgDateException;			
			_name						= ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFDATE_NAME");				
			_description				= ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFDATE_DESC");	
			_unselectedDescription		= ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFDATE_UNSELECTED_DESC");
			_selectedDescription		= ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFDATE_SELECTED_DESC");
			_needData					= true;				
			_archivingCondition			= true;

			_ruleDialog					= null;

			// Resetting here makes both data strings "" rather than null, so ConditionHasData and
			// ExceptionHasData start false.
			ResetConditionSelection();
			ResetExceptionSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Only email rules accept this condition; Archiving, which CondFileSpoofed also
			// accepts, returns false here.
			return type == RuleTypeEnum.Email;
		}

		public System.Windows.Forms.UserControl RuleDialog
		{
			get 
			{
				// Created lazily with this condition as its owner and reused afterwards; the
				// condition and exception sides therefore share one control instance.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondMsgDate(this);
				}
				return  _ruleDialog;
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
			// Both null and "" report no data, so a reset side and an unset side look the same to
			// callers.
			get { return _conditionData != null && _conditionData != ""; }
		}
		public bool ExceptionHasData
		{
			get { return _exceptionData != null && _exceptionData != ""; }
		}
		public string ConditionData
		{
			get { return _conditionData;}
			set { _conditionData = value;}
		}
		public string ConditionDataDescription
		{
			get { return _conditionDataDescription;}
			set { _conditionDataDescription = value;}
		}
		public string ExceptionData
		{
			get { return _exceptionData;}
			set { _exceptionData = value;}
		}
		public string ExceptionDataDescription
		{
			get { return _exceptionDataDescription;}
			set { _exceptionDataDescription = value;}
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
			_conditionSelected = false;
			// Clearing the data to "" also empties the description, so the selected and unselected
			// description texts are the only text left to show.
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
		/// The casts require the cached dialog to derive from ucBaseRuleDialog, or an
		/// InvalidCastException is thrown. SetData runs before GetData because GetData reports the
		/// dialog's current state, and the out arguments overwrite both the stored data and its
		/// description.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _conditionData);
			((ucBaseRuleDialog)RuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}

		/// <summary>
		/// The exception side follows the same order through the same dialog instance, so the
		/// dialog's state after this call reflects the exception data, not the condition data.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _exceptionData);
			((ucBaseRuleDialog)RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}
	}
}
