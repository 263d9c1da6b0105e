/*
 * Describes the convert-to-plain message action for the rule editor. The constructor fixes its
 * license gate, category, localized texts and default order, then clears the editable state
 * through ResetSelection. Selection, data, data description and order are the only mutable state.
 * ResetSelection restores them, and UpdateDataDescription passes the data through the lazily
 * created ucActConvertToPlain dialog and back.
 */
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ActConvertToPlain.
	/// </summary>
	public class ActConvertToPlain:IAction
	{
		private IAlbeNixEmailComponent _component;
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

		public ActConvertToPlain(IAlbeNixEmailComponent component)
		{
			_component = component;

			// True only when the installed license application is filter, flow, archive or
			// filter-lite. It is computed once here, so the value is fixed for the life of this
			// object.
			_LicenseIsValid = ((component.Installation.License.Application == LicenseApplicationTypeEnum.MessageFilter) ||
				(component.Installation.License.Application == LicenseApplicationTypeEnum.MessageFlow) ||
				(component.Installation.License.Application == LicenseApplicationTypeEnum.MessageArc) ||
				(component.Installation.License.Application == LicenseApplicationTypeEnum.MessageFilterLite));
			// The starting position 15 is copied to _defOrderId so ResetSelection can restore it
			// after OrderId is changed. For example, an OrderId set to 40 returns to 15 on reset.
			_orderId = 15;
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = RuleSecondaryActionEnum.Msg_ConvertToPlain;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_CONVERTTOPLAIN_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_CONVERTTOPLAIN_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CONVERTTOPLAIN_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CONVERTTOPLAIN_SELECTED_DESC");
			_needData = false;
			_ruleDialog = null;

			// Starts unselected with empty data, so HasData is false until Data is set to a
			// non-empty string.
			ResetSelection();

		}

		/// <summary>
		/// Allowed in filter, archive and stream rules; any other rule type rejects the action.
		/// </summary>
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			return ((type == RuleTypeEnum.Filter) ||
				(type == RuleTypeEnum.Archive) ||
				(type == RuleTypeEnum.Stream));
		}

		public UserControl RuleDialog
		{
			get
			{
				// Built on first access and then kept, so every later call returns the same dialog
				// instance.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucActConvertToPlain(this);
				}
				return _ruleDialog;
			}
		}

		#region IAction Members

		public int OrderId
		{
			get{ return _orderId;}
			set {_orderId = value;}
		}

		public int DefaultOrderId
		{
			get{ return _defOrderId;}
		}

		public bool LicenseIsValid
		{
			get{ return _LicenseIsValid;}
		}

		public string Category
		{
			get{ return _category;}
		}

		public RuleSecondaryActionEnum Constant
		{
			get { return _constant; }
		}

		public string Name
		{
			get{ return _name;}
		}

		public string Description
		{
			get{ return _description;}
		}

		public bool Selected
		{
			get { return _selected; }
			set{ _selected = value;}
		}

		public bool HasData
		{
			get { return !string.IsNullOrEmpty(_data); }
		}

		public string Data
		{
			get { return _data; }
			set{ _data = value;}
		}

		public string DataDescription
		{
			get { return _dataDescription; }
			set{ _dataDescription = value;}
		}

		public string UnselectedDescription
		{
			get{ return _unselectedDescription;}
		}

		public string SelectedDescription
		{
			get{ return _selectedDescription;}
		}

		public bool NeedData
		{
			get{ return _needData;}
		}

		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			// Restores the order as well as clearing the selection, so a reset action goes back to
			// its default position.
			_orderId = _defOrderId;

		}

		/// <summary>
		/// Loads the current data into the dialog first, then reads data and description back.
		/// Because ucActConvertToPlain.GetData returns empty strings, both fields end up empty and
		/// HasData becomes false.
		/// </summary>
		public void UpdateDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			(RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
		}

		#endregion
	}
}
