/*
 * Describes one rule action whose editor is the find/replace grid control ucActReplaceInSubj. It
 * loads its category, name and description texts from resources, decides once at construction
 * whether the installed license allows it, and keeps per-rule state in Selected, Data,
 * DataDescription and OrderId. ResetSelection, also run by the constructor, returns that state to
 * unselected, empty data and the default order. The editor control is built on first use of
 * RuleDialog, and UpdateDataDescription passes Data through it so Data comes back in the control's
 * own serialized form.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Data.Common;


using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ActReplaceInSubj : QuariTo.AlbeNix.Email.Data.Common.IAction
	{
		private IAlbeNixEmailComponent _component;
		/// <summary>
		/// Computed only in the constructor, so an existing instance keeps the value from the
		/// license it saw then.
		/// </summary>
		private bool _LicenseIsValid = false;
		/// <summary>
		/// Both order ids start at the ReplaceInSubject enum value; callers may change OrderId
		/// while DefaultOrderId stays fixed for ResetSelection to restore.
		/// </summary>
		private int _defOrderId = 0;
		private int _orderId = 0;
		private string _category;
		private QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum _constant;
		private string _name;
		private string _description;
		private bool _selected;
		private string _data;
		private string _dataDescription;
		private string _unselectedDescription;
		private string _selectedDescription;
		private bool _needData;
		/// <summary>
		/// Created by RuleDialog on first use and then reused, so one editor instance serves every
		/// later call.
		/// </summary>
		private System.Windows.Forms.UserControl _ruleDialog;

		public ActReplaceInSubj(IAlbeNixEmailComponent component)
		{
			_component = component;
			// True for the eight application types listed here; any other type leaves the action
			// unavailable.
			_LicenseIsValid = (_component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Server ||
				_component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.I_C ||
				_component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.I_Q ||
                _component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Hosted ||
                _component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Gateway ||
                _component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Gateway_64 ||
                _component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Gateway_Exchange ||
                _component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Gateway_Lotus_Domino);
			
			_orderId = (int) QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum.ReplaceInSubject;
			_defOrderId = _orderId;

			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum.ReplaceInSubject;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_REPLACEINSUBJECT_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_REPLACEINSUBJECT_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_REPLACEINSUBJECT_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_REPLACEINSUBJECT_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;

			// Must follow the assignment of _defOrderId, because ResetSelection copies it into
			// _orderId.
			ResetSelection();
		}

		#region IAction Members

		public bool RuleTypeIsValid(QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum type)
		{
			// Accepted for the four recipient rule types and for global message rules; every other
			// rule type rejects this action.
			return (type == RuleTypeEnum.RecipientInbound || 
				type == RuleTypeEnum.RecipientOutbound || 
				type == RuleTypeEnum.RecipientInternal || 
                type == RuleTypeEnum.RecipientArchived ||
				type == RuleTypeEnum.GlobalMessage);
		}

		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucActReplaceInSubj(this);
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
			get
			{
				return _category;
			}
		}

		public QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum Constant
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
				// False for both null and an empty string, so the "" written by ResetSelection
				// counts as no data.
				return (_data != null && _data.Length > 0);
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
		#region Functions
		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";

			this._orderId = this._defOrderId;
		}

		/// <summary>
		/// Order matters: SetData loads the current _data into the grid, then GetData rebuilds
		/// _data from the grid rows, dropping malformed entries, for example "a¬b¬T|bad" comes back
		/// as "a¬b¬T". The editor's GetData leaves Description empty, so _dataDescription ends as
		/// an empty string.
		/// </summary>
		public void UpdateDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			(RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
		}
		#endregion
	}
}
