/*
 * Defines the "add attachments" rule action: it holds the selection state, the ordering slot and a
 * data string of file paths, and hands editing of that string to a lazily built ucActAddAttach
 * dialog. The action is licensed only for the enterprise-class application types. It applies to
 * inbound, outbound and EXOutbound rules. UpdateDataDescription sends the current data through the
 * dialog and reads it back, so the stored data and its readable description come from the same
 * grid contents.
 */
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Admin.Component;
using System.Windows.Forms;
using System.Text;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ActAddAttach : IAction
	{
		private IAlbeNixEmailComponent _component = null;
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

		public ActAddAttach(IAlbeNixEmailComponent component)
		{
			_component = component;
			// The license is taken as valid only for Enterprise, Corporate, EnterpriseMonthlyLease
			// and EnterpriseAnnualLease. It is computed once here and not checked again later.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise || component.Installation.License.Application == LicenseApplicationTypeEnum.Corporate || component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseMonthlyLease || component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseAnnualLease);
			// 21 becomes the default position as well, so ResetSelection can bring back an OrderId
			// that the caller has changed.
			_orderId = 21;
			_defOrderId = _orderId;
			_category = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = RuleSecondaryActionEnum.AddAttachments;
			_name = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDATTACHMENTS_NAME");
			_description = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDATTACHMENTS_DESC");
			_unselectedDescription = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDATTACHMENTS_UNSELECTED_DESC");
			_selectedDescription = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDATTACHMENTS_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;
			// This must run after _defOrderId is set, because ResetSelection copies it back into
			// _orderId.
			ResetSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			return (type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound || type == RuleTypeEnum.EXOutbound);
		}

		public UserControl RuleDialog
		{
			get
			{
				// The dialog is built on first access and then reused, so every later call talks
				// to the same grid.
				if (_ruleDialog == null)
					_ruleDialog = new QuariTo.AlbeNix.Email.Admin.Component.ucActAddAttach(this);

				return _ruleDialog;
			}
		}

		public int OrderId
		{
			get { return _orderId; }
			set { _orderId = value; }
		}

		public int DefaultOrderId
		{
			get { return _defOrderId; }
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
			// Both null and "" count as no data, and ResetSelection leaves the action in the ""
			// state.
			get { return (!string.IsNullOrEmpty(_data)); }
		}

		public string Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public string DataDescription
		{
			get	{ return _dataDescription; }
			set { _dataDescription = value; }
		}

		public string UnselectedDescription
		{
			get { return _unselectedDescription;	}
		}

		public string SelectedDescription
		{
			get { return _selectedDescription; }	
		}
		public bool NeedData
		{
			get { return _needData; }
		}

		/// <summary>
		/// This returns the action to its unselected state: not selected, empty data and
		/// description, and the default order position.
		/// </summary>
		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Loads _data into the dialog grid and reads it back. Rows whose file cell is null are
		/// dropped. _dataDescription becomes the comma-joined file names, for example
		/// "x.pdf,y.txt". This call creates the dialog if it does not exist yet.
		/// </summary>
		public void UpdateDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			(RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
		}
	}
}
