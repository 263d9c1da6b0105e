/*
 * Describes a secondary rule action that removes recipients matching a chosen filter. It exposes a
 * fixed name, category and texts, plus per-rule state that the rules editor reads and writes.
 * Whether the action is available depends on the installation's licence and on the rule being one
 * of three service rule types. ResetSelection clears the selection state (Selected, Data,
 * DataDescription, OrderId). Data is encoded and decoded only by the ucActRemoveRecipientFilter
 * dialog, which RuleDialog creates on first use and then reuses.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#endregion

// Main namespace
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ActRemoveRecipientFilter : IAction
	{
        /// <summary>
        /// Kept so UpdateDataDescription can pass it to the dialog, which needs the installation to
        /// look up filters by ID.
        /// </summary>
        private IAlbeNixEmailComponent _component;

		#region Declarations
        private bool _LicenseIsValid;
		private int _defOrderId;
		private int _orderId;
        private string _category;
        private RuleSecondaryActionEnum _constant;
        private string _name;
        private string _description;
        private bool _selected;
        private string _data;
        private string _dataDescription;
        private string _unselectedDescription;
        private string _selectedDescription;
        private bool _needData;
		private UserControl _ruleDialog;
		#endregion

		#region Constructor
		public ActRemoveRecipientFilter(IAlbeNixEmailComponent component)
		{
            _component = component;
            // True only for the four enterprise licence application types listed; any other
            // licence leaves the action marked unlicensed.
            _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Email_Enterprise ||
                                component.Installation.License.Application == LicenseApplicationTypeEnum.Email_Import_Enterprise ||
                                component.Installation.License.Application == LicenseApplicationTypeEnum.Email_ServicePack_Enterprise ||
                                component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNix_Enterprise);

            // The default order is the enum's own numeric value; _defOrderId keeps it so
            // ResetSelection can restore it after OrderId has been changed.
            _orderId = (int)RuleSecondaryActionEnum.RemoveRecipientFilter;
            _defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_FILTERS");
            _constant = RuleSecondaryActionEnum.RemoveRecipientFilter;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVERECIPIENTFILTER_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVERECIPIENTFILTER_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVERECIPIENTFILTER_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVERECIPIENTFILTER_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;
			// Runs last so the selection fields start empty and OrderId equals the default.
			ResetSelection();
		}

		#endregion

		#region Common methods / properties
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Only incoming, outgoing and internal service rules can use this action.
			return (type == RuleTypeEnum.Ingoing_Service ||
					type == RuleTypeEnum.Outgoing_Service ||
					type == RuleTypeEnum.Internal_Service);
		}

		public UserControl RuleDialog
		{
			get
			{
				// The dialog is built once and reused, so UpdateDataDescription and the editor
				// work on one control and its current fields.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucActRemoveRecipientFilter(this);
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
			get { return _category; }
		}

		public RuleSecondaryActionEnum Constant
		{
			get { return _constant; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		public bool HasData
		{
			// Null or empty Data counts as no data, which is the state ResetSelection leaves.
			get { return (!String.IsNullOrEmpty(_data)); }
		}

		public string Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public string DataDescription
		{
			get { return _dataDescription; }
			set { _dataDescription = value; }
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

		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Round-trips the stored data through the dialog to rebuild the description from the
		/// current filter name. This also normalises Data: when it holds several items only the
		/// last resolved one survives, and if no filter resolves Data and the description become
		/// empty.
		/// </summary>
		public void UpdateDataDescription()
		{
			(this.RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			// Validation runs without messages, so a stored ID that no longer resolves is cleared
			// without prompting the user.
			if ((this.RuleDialog as ucBaseRuleDialog).ValidateSelection(false))
				(this.RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
			else
			{
				_data = "";
				_dataDescription = "";
			}
		}
		#endregion
	}
}
