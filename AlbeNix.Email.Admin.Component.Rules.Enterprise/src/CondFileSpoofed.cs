/*
 * Supplies the fixed metadata and stored settings of the file-spoofed rule condition, keeping a
 * selected flag, data string and readable description separately for the condition side and the
 * exception side of a rule. The settings dialog is created on first use and shared by both sides.
 * Each Update method loads one side's stored data into that dialog and reads it back, so the
 * dialog rewrites both the data string and its description. The constructor resets both sides, so
 * every data string starts empty rather than null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondFileSpoofed : ICondition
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

		public CondFileSpoofed(IAlbeNixEmailComponent component)
		{
			_component					= component;

			// Only the four listed license application types enable this condition; any other
			// value leaves it false.
			_LicenseIsValid				= (component.Installation.License.Application == LicenseApplicationTypeEnum.PPGold ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.PPPlatinum ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.PPPlatinumHc ||
												component.Installation.License.Application == LicenseApplicationTypeEnum.PPEvaluation); 
			_orderId					= 52;
			_category					= ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_FILE");		
			_conditionConstant			= RuleConditionEnum.FileIsSpoofed;			
			_exceptionConstant			= RuleConditionEnum.FileIsSpoofedException;			
			_name						= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISSPOOFED_NAME");				
			_description				= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISSPOOFED_DESC");	
			_unselectedDescription		= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISSPOOFED_UNSELECTED_DESC");
			_selectedDescription		= ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISSPOOFED_SELECTED_DESC");
			// The condition carries a data string, which the dialog's GetData builds from the
			// checked options.
			_needData					= true;				
			_archivingCondition			= true;

			_ruleDialog					= null;

			// Both resets run here so the Has-Data properties start false and the Update methods
			// never hand null to the dialog's SetData, which searches the string for option
			// letters.
			ResetConditionSelection();
			ResetExceptionSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Accepted for email and archiving rules alike, unlike CondMsgDate, which accepts
			// email only.
			return type == RuleTypeEnum.Email || type == RuleTypeEnum.Archiving;
		}

		public System.Windows.Forms.UserControl RuleDialog
		{
			get 
			{
				// Created on first access and then cached, so condition and exception share one
				// dialog instance whose check boxes hold whichever side was loaded last.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondFileSpoofed(this);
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
			// An empty string, as left by the resets, counts as no data, the same as null.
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
		/// The round trip works as follows: SetData ticks a box for each letter M, C, V or B found,
		/// and GetData rebuilds the string in the fixed order M, C, V, B, joining the matching
		/// descriptions with commas. For example, stored "VM" comes back as "MV" with the
		/// multi-extension and verify texts separated by a comma, and other letters are dropped.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _conditionData);
			((ucBaseRuleDialog)RuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}

		/// <summary>
		/// The exception side makes the same round trip through the shared dialog, which overwrites
		/// any check states left by the condition side.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component, _exceptionData);
			((ucBaseRuleDialog)RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}
	}
}
