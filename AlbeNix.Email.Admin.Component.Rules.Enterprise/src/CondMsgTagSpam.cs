/*
 * Describes a rule test on a message's spam tag that can be used either as a condition or as an
 * exception. It gives the rule editor its localized texts, a fixed order, license gating and an
 * archiving flag. The condition side and the exception side each keep their own selected flag,
 * data string and data description. The two Reset methods, both run by the constructor, clear each
 * side independently. Both Update methods share one lazily created ucCondMsgTagSpam dialog: each
 * pushes its own data into it, then reads the data and description back.
 */
using System;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	// -----------------------------------------------------------------
	// Class: CondMsgTagSpam
	//
	// Purpose: Condition message tag
	// -----------------------------------------------------------------
	public class CondMsgTagSpam : ICondition
	{
		#region Internal Variables

		/// <summary>
		/// Host component passed to the dialog's SetData on every data refresh.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		/// <summary>
		/// True only for the Archive and AdvancedArchive license types, a narrower set than the
		/// four that enable ActSetSCL.
		/// </summary>
		private bool _LicenseIsValid;
		private int _orderId;
		private string _category;
		/// <summary>
		/// Separate constants identify the same test when it is used as a condition and when it is
		/// used as an exception.
		/// </summary>
		private RuleConditionEnum _conditionConstant;
		private RuleConditionEnum _exceptionConstant;
		private string _name;
		private string _description;
		private bool _conditionSelected;
		private bool _exceptionSelected;
		/// <summary>
		/// Condition and exception data are stored apart, so one rule can use this test both ways
		/// with different values; an empty string means no value.
		/// </summary>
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

		public CondMsgTagSpam(IAlbeNixEmailComponent component)
		{
			// -------------------------------------------------------------
			// Set local variables
			// -------------------------------------------------------------
			_component = component;

			// -------------------------------------------------------------
			// These variables decide whether or not this condition will be shown
			// -------------------------------------------------------------
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Archive ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.AdvancedArchive);

			// Fixed position in the condition list; there is no setter and no default to restore,
			// so the Reset methods leave it alone.
			_orderId = 63;

			// -------------------------------------------------------------
			// These variables are the help text for all user interface
			// -------------------------------------------------------------
			_category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			_name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGTAGSPAM_NAME");
			_conditionConstant = RuleConditionEnum.ConditionMessageTagSpam;
			_exceptionConstant = RuleConditionEnum.ExceptionMessageTagSpam;

			_description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGTAGSPAM_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGTAGSPAM_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGTAGSPAM_SELECTED_DESC");

			_needData = true;
			// True for every license type except Outbound, Corporate, Full and Advanced. Archive
			// and AdvancedArchive, the only types for which LicenseIsValid is true, therefore
			// always yield true here.
			_archivingCondition = (component.Installation.License.Application != LicenseApplicationTypeEnum.Outbound &&
									component.Installation.License.Application != LicenseApplicationTypeEnum.Corporate &&
									component.Installation.License.Application != LicenseApplicationTypeEnum.Full &&
									component.Installation.License.Application != LicenseApplicationTypeEnum.Advanced);

			_ruleDialog = null;

			// -------------------------------------------------------------
			// Initialize condition / exception to un selected state
			// -------------------------------------------------------------
			ResetConditionSelection();
			// Both sides start unselected with empty data, so ConditionHasData and
			// ExceptionHasData begin false.
			ResetExceptionSelection();
		}

		/// <summary>
		/// Determines if the RuleType "type" is handled by the conditions / actions
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Only inbound rules accept this test; any other rule type, such as Internal, Archive
			// or Outbound, is rejected.
			return (type == RuleTypeEnum.Inbound);
		}


		#region Interface Properties

		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				// Created once and shared by the condition and exception sides, so each Update
				// method must load its own data first; the dialog holds whichever side was loaded
				// last.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucCondMsgTagSpam(this);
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
				_conditionSelected = value;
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
				_exceptionSelected = value;
			}
		}

		public bool ConditionHasData
		{
			get
			{
				// The empty string set by ResetConditionSelection reads as no data, exactly as
				// null would.
				return String.IsNullOrEmpty(_conditionData) == false;
			}
		}

		public bool ExceptionHasData
		{
			get
			{
				return String.IsNullOrEmpty(_exceptionData) == false;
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
				_conditionData = value;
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
				_conditionDataDescription = value;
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
				_exceptionData = value;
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
				_exceptionDataDescription = value;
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

		#endregion
		#region Interface Methods

		public void ResetConditionSelection()
		{
			// ---------------------------------------------------------
			// Reset the condition
			// ---------------------------------------------------------
			_conditionSelected = false;
			// Cleared to an empty string rather than null, so the HasData properties report false.
			_conditionData = "";
			_conditionDataDescription = "";
		}

		public void ResetExceptionSelection()
		{
			// ---------------------------------------------------------
			// Reset the exception
			// ---------------------------------------------------------
			_exceptionSelected = false;
			_exceptionData = "";
			_exceptionDataDescription = "";
		}

		public void UpdateConditionDataDescription()
		{
			ucBaseRuleDialog dialog = this.RuleDialog as ucBaseRuleDialog;

			// -------------------------------------------------------------
			// Update Data
			// -------------------------------------------------------------
			dialog.SetData(_component, _conditionData);
			// Writes back into the condition fields only, leaving the exception data untouched
			// even though the same dialog is used.
			dialog.GetData(out _conditionData, out _conditionDataDescription);
		}

		public void UpdateExceptionDataDescription()
		{
			ucBaseRuleDialog dialog = this.RuleDialog as ucBaseRuleDialog;

			// -------------------------------------------------------------
			// Update Data
			// -------------------------------------------------------------
			dialog.SetData(_component, _exceptionData);
			// Mirrors the condition refresh with SetData followed by GetData on the shared dialog,
			// writing only the exception fields.
			dialog.GetData(out _exceptionData, out _exceptionDataDescription);
		}

		#endregion
	}
}
