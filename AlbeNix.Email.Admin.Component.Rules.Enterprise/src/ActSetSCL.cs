/*
 * Describes one rule action that sets a message's spam confidence level, giving the rule editor
 * its localized labels, category, list order and license availability. The chosen value is kept as
 * a string in _data and its display text in _dataDescription. Both are filled by round-tripping
 * through the ucActSetSCL control, which RuleDialog creates once on first access. ResetSelection,
 * also run by the constructor, clears the selection and data and puts OrderId back to its default
 * of 13.
 */
using System;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	// -----------------------------------------------------------------
	// Class: ActSetSCL
	//
	// Purpose: Set SCLs Header
	// -----------------------------------------------------------------
	public class ActSetSCL : IAction
	{
		#region Internal Variables

			/// <summary>
			/// Host component passed to the dialog's SetData each time the data description is
			/// refreshed.
			/// </summary>
			private IAlbeNixEmailComponent _component;

			private bool _LicenseIsValid;
			private int _defOrderId;
			private int _orderId;
			private string _category;
			private RuleSecondaryActionEnum _constant;
			private string _name;
			private string _description;
			private bool _selected;
			/// <summary>
			/// Holds the list index of the chosen level as a decimal string, as produced by
			/// ucActSetSCL.GetData; an empty string means nothing has been chosen yet.
			/// </summary>
			private string _data;
			private string _dataDescription;
			private string _unselectedDescription;
			private string _selectedDescription;
			private bool _needData;

			/// <summary>
			/// Created lazily by RuleDialog and then reused, so every data refresh works on the
			/// same control instance.
			/// </summary>
			private System.Windows.Forms.UserControl _ruleDialog;
		#endregion

		public ActSetSCL(IAlbeNixEmailComponent component)
		{
			// -------------------------------------------------------------
			// Set local variables
			// -------------------------------------------------------------
			_component = component;

			// -------------------------------------------------------------
			// These variables decide whether or not this action will be shown
			// -------------------------------------------------------------
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Full ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Advanced || 
				component.Installation.License.Application == LicenseApplicationTypeEnum.Archive ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.AdvancedArchive);

			// -------------------------------------------------------------
			// These variables are unique to SCL Header
			// -------------------------------------------------------------			
			_orderId = 13;
			// Captured only after _orderId is set, so ResetSelection can restore 13 even after
			// OrderId has been changed through its setter.
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = RuleSecondaryActionEnum.ActionSpamConfidenceLevel;

			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_SETSCL_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_SETSCL_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_SETSCL_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_SETSCL_SELECTED_DESC");
			
			// This action always requires a value from its dialog.
			_needData = true;

			_ruleDialog = null;

			// -------------------------------------------------------------
			// Initialize to un selected state
			// -------------------------------------------------------------
			ResetSelection();
		}

		/// <summary>
		/// Determines if the RuleType "type" is handled by the conditions / actions
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// -------------------------------------------------------------
			// This action can be used by the archiving and internal
			// marketing features of pp4 (Outbound is exempt as this may interfere 
			// with exchange journaling)
			// -------------------------------------------------------------
			return (type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Internal || type == RuleTypeEnum.Archive);
		}

		#region Interface Properties

		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				// Built only on first access; later calls return the same control, which keeps its
				// list contents and selection.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucActSetSCL(this);
				}
				return _ruleDialog;
			}
		}

		public int OrderId
		{
			get
			{
				return _orderId;
			}
			// Callers may move the action in the list; ResetSelection undoes any change by copying
			// the default back.
			set
			{
				_orderId = value;
			}
		}

		public int DefaultOrderId
		{
			get
			{
				return _defOrderId;
			}
		}

		public bool LicenseIsValid
		{
			get
			{
				return _LicenseIsValid;
			}
		}

		public string Category
		{
			get
			{
				return _category;
			}
		}

		public RuleSecondaryActionEnum Constant
		{
			get
			{
				return _constant;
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

		public bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
			}
		}

		public bool HasData
		{
			get
			{
				// True only for a non-empty string, so it is false right after ResetSelection
				// stores an empty string.
				return String.IsNullOrEmpty(_data) == false;
			}
		}

		public string Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		public string DataDescription
		{
			get
			{
				return _dataDescription;
			}
			set
			{
				_dataDescription = value;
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

		#endregion
		#region Interface Methods

		public void ResetSelection()
		{
			// ---------------------------------------------------------
			// Reset the condition
			// ---------------------------------------------------------
			_selected = false;
			// Empty rather than null, so HasData reports false and the dialog's SetData can read
			// Data.Length.
			_data = "";
			_dataDescription = "";

			// ---------------------------------------------------------
			// Reset the order id
			// ---------------------------------------------------------
			_orderId = _defOrderId;
		}

		public void UpdateDataDescription()
		{
			// The cast succeeds because ucActSetSCL derives from ucBaseRuleDialog, and RuleDialog
			// creates the control if it does not exist yet.
			ucBaseRuleDialog dialog = this.RuleDialog as ucBaseRuleDialog;

			// -------------------------------------------------------------
			// Update Data
			// -------------------------------------------------------------
			dialog.SetData(_component, _data);
			// SetData loads the stored index into the list and GetData reads it back together with
			// the entry's text, so the description always matches the data. For example, an empty
			// _data selects index 1 and comes back as "1" plus that entry's text.
			dialog.GetData(out _data, out _dataDescription);
		}

		#endregion
	}
}
