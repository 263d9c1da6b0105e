/*
 * Holds the state of a rule action that adds a vCard to messages: a license flag, a fixed
 * category, name and descriptions read from resource strings, and the per-rule selection, data and
 * order position. The constructor computes the license flag once and sets default order 16. It
 * then calls ResetSelection, so a new instance starts unselected with empty data. The editor
 * control is created on the first read of RuleDialog and reused afterwards. UpdateDataDescription
 * passes the data through that control with SetData and then GetData, which refreshes both the
 * data and its description.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component {
	/// <summary>
	/// Action add vCard
	/// </summary>
	public class ActAddvCard:IAction {

		/// <summary>
		/// Passed to the rule dialog in UpdateDataDescription so the dialog can reach the
		/// installation.
		/// </summary>
		private IAlbeNixEmailComponent _component;
		/// <summary>
		/// Computed once in the constructor, so a later change to the installation license is not
		/// reflected here.
		/// </summary>
		private bool _LicenseIsValid=false;
		/// <summary>
		/// The order position that ResetSelection restores into _orderId.
		/// </summary>
		private int _defOrderId = 0;
		private int _orderId = 0;
		private string _category = null;
		private RuleSecondaryActionEnum _constant = 0;
		private string _name = null;
		private string _description = null;
		private bool _selected = false;
		/// <summary>
		/// Set to an empty string, not null, by ResetSelection; HasData treats both the same.
		/// </summary>
		private string _data = null;
		private string _dataDescription = null;
		private string _unselectedDescription = null;
		private string _selectedDescription = null;
		private bool _needData = false;
		/// <summary>
		/// Stays null until RuleDialog is first read.
		/// </summary>
		private System.Windows.Forms.UserControl _ruleDialog = null;

		/// <summary>
		/// ActAddvCard
		/// </summary>
		/// <param name="component"></param>
		public ActAddvCard( IAlbeNixEmailComponent component) {
			_component = component;
			// True only for the seven listed application types; any other license type makes the
			// action unavailable.
			_LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.Smtp
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.Exchange
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseSmtp
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseExchange
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.Signatures
				|| component.Installation.License.Application == LicenseApplicationTypeEnum.Disclaimers;

			// The order value is copied into _defOrderId so ResetSelection can restore it after
			// OrderId has been changed.
			_orderId = 16;
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = RuleSecondaryActionEnum.AddVCard;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDVCARD_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDVCARD_DESC");


			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDVCARD_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDVCARD_SELECTED_DESC");
			_needData = false;
			_ruleDialog = null;

			// Must run after _defOrderId is assigned, because ResetSelection copies it into
			// _orderId; called earlier, it would reset the order to 0.
			ResetSelection();
		}

		#region IAction Members

		/// <summary>
		/// RuleTypeIsValid
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool RuleTypeIsValid( RuleTypeEnum type) {
			// Accepts four rule types; every other RuleTypeEnum value returns false.
			return (type == RuleTypeEnum.Input || type == RuleTypeEnum.InputOutput
				|| type == RuleTypeEnum.Output || type == RuleTypeEnum.InputInternalOutput);
		}

		/// <summary>
		/// RuleDialog 
		/// </summary>
		public System.Windows.Forms.UserControl RuleDialog {
			get {
				// Built on first access, so every later caller and UpdateDataDescription work with
				// the same control instance.
				if (_ruleDialog == null) {
					_ruleDialog = new ucActAddvCard(this);
				}

				return _ruleDialog;
			}
		}

		/// <summary>
		/// OrderId
		/// </summary>
		public int OrderId {
			get {
				return _orderId;
			}

			set {
				_orderId = value;
			}
		}

		/// <summary>
		/// DefaultOrderId
		/// </summary>
		public int DefaultOrderId {
			get {
				return _defOrderId;
			}
		}
		/// <summary>
		/// LicenseIsValid
		/// </summary>
		public bool LicenseIsValid {
			get {
				return _LicenseIsValid;
			}
		}
		/// <summary>
		/// Category
		/// </summary>
		public string Category {
			get {
				return _category;
			}
		}


		/// <summary>
		/// Constant
		/// </summary>
		public RuleSecondaryActionEnum Constant {
			get {
				return _constant;
			}
		}

		/// <summary>
		/// Name
		/// </summary>
		public string Name {
			get {
				return _name;
			}

		}


		/// <summary>
		/// Description
		/// </summary>
		public string Description {
			get {
				return _description;
			}

		}


		/// <summary>
		/// Selected
		/// </summary>
		public bool Selected {
			get {
				return _selected;
			}

			set {
				_selected = value;
			}
		}


		/// <summary>
		/// HasData
		/// </summary>
		public bool HasData {
			get {
				// An empty string counts as no data, so HasData is false right after
				// ResetSelection.
				return ((_data != null) && (_data.Length > 0));
			}
		}


		/// <summary>
		/// Data
		/// </summary>
		public string Data {
			get {
				return _data;
			}

			set {
				_data = value;
			}
		}

		/// <summary>
		/// DataDescription
		/// </summary>
		public string DataDescription {
			get {
				return _dataDescription;
			}

			set {
				_dataDescription = value;
			}
		}

		/// <summary>
		/// UnselectedDescription
		/// </summary>
		public string UnselectedDescription {
			get {
				return _unselectedDescription;
			}
		}
		/// <summary>
		/// SelectedDescription
		/// </summary>
		public string SelectedDescription {
			get {
				return _selectedDescription;
			}
		}

		/// <summary>
		/// NeedData
		/// </summary>
		public bool NeedData {
			get {
				return _needData;
			}
		}

		/// <summary>
		/// ResetSelection()
		/// </summary>
		public void ResetSelection() {
			_selected = false;
			_data = "";
			_dataDescription = "";
			// Example: after OrderId is set to 20, this puts it back to 16.
			_orderId = _defOrderId;
		}


		/// <summary>
		/// UpdateDataDescription()
		/// </summary>
		public void UpdateDataDescription() {
			((ucBaseRuleDialog)this.RuleDialog).SetData(_component, _data);
			((ucBaseRuleDialog)this.RuleDialog).GetData(out _data, out _dataDescription);
		}

		#endregion
	}
}
