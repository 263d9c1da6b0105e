/*
 * Describes one rule secondary action, identified by
 * RuleSecondaryActionEnum.SendNetSendMessageToUser, that an administrator can pick while building
 * a rule. The constructor fills in the localized texts, the license check and the default order
 * id. It then calls ResetSelection, so the action starts unselected with empty data. Editing
 * happens in a ucActNetMsgNotification control that RuleDialog creates on first use and reuses
 * afterwards. UpdateDataDescription sends the stored Data through that control's SetData and
 * GetData, which rebuilds both Data and DataDescription from what the control managed to load.
 */
using System;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ActNetMsgNotification : IAction
	{
		#region Class data
		private IAlbeNixEmailComponent _component;
		/// <summary>
		/// Computed once in the constructor. It is true only for Restore, Enterprise, Admin or
		/// Platform licenses and does not follow later license changes.
		/// </summary>
		private bool _LicenseIsValid;
		/// <summary>
		/// The order id that ResetSelection restores. It is assigned only in the constructor (31)
		/// and has no setter, so OrderId can be changed freely and later undone.
		/// </summary>
		private int _defOrderId;
        private int _orderId;
        private string _category;
        private Data.Common.RuleSecondaryActionEnum _constant;
		private string _name;
		private string _description;
		private bool _selected;
		private string _data;
		private string _dataDescription;
		private string _unselectedDescription;
		private string _selectedDescription;
		private bool _needData;
		/// <summary>
		/// Stays null until RuleDialog is first read.
		/// </summary>
		private System.Windows.Forms.UserControl _ruleDialog;
		#endregion

		#region Construction and Finalization
        public ActNetMsgNotification(IAlbeNixEmailComponent component)
		{
			this._component = component;
            this._LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.Restore || component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise || component.Installation.License.Application == LicenseApplicationTypeEnum.Admin || component.Installation.License.Application == LicenseApplicationTypeEnum.Platform;
            this._orderId = 31;
			// Must be set before ResetSelection runs, because ResetSelection copies _defOrderId
			// into _orderId; if it were set afterwards, the order id would become 0.
			this._defOrderId = this._orderId;
			this._category = Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_NOTIFICATIONS");
            this._constant = RuleSecondaryActionEnum.SendNetSendMessageToUser;
			this._name = Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNETWORKMESSAGE_NAME");
			this._description = Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNETWORKMESSAGE_DESC");
			this._unselectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNETWORKMESSAGE_UNSELECTED_DESC");
			this._selectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNETWORKMESSAGE_SELECTED_DESC");
			this._needData = true;
			this._ruleDialog = null;
			// Sets _data and _dataDescription to empty strings rather than null, so HasData starts
			// false and callers can read Data without a null check.
			this.ResetSelection();
		}
		#endregion

		#region IAction Members
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Accepts Inbound, Outbound and Reporting rules; any other rule type returns false.
			return type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound || type == RuleTypeEnum.Reporting;
		}

		public System.Windows.Forms.UserControl RuleDialog
		{
			get 
			{
				// The control is built once and reused, so every later call to
				// UpdateDataDescription works on the same instance.
				if (this._ruleDialog == null)
				{
					this._ruleDialog = new ucActNetMsgNotification(this);
				}
				return this._ruleDialog; 
			}
		}

		public int OrderId
		{
			get { return this._orderId; }
			set { this._orderId = value; }
		}
		public int DefaultOrderId
		{
			get { return this._defOrderId; }
		}

		public bool LicenseIsValid
		{
			get { return this._LicenseIsValid; }
		}

		public string Category
		{
			get { return this._category; }
		}
		public Data.Common.RuleSecondaryActionEnum Constant
		{
			get { return this._constant; }
		}
		public string Name 
		{
			get { return this._name; }
		}
		public string Description 
		{
			get { return this._description; }
		}

		public bool Selected
		{
			get { return this._selected; }
			set { this._selected = value; }
		}

		public bool HasData
		{
			// The empty string left by ResetSelection counts as no data.
			get	{ return !String.IsNullOrEmpty(this._data);	}
		}
		public string Data
		{
			get { return this._data; }
			set { this._data = value; }
		}
		public string DataDescription
		{
			get { return this._dataDescription; }
			set { this._dataDescription = value; }
		}

		public string UnselectedDescription
		{
			get { return this._unselectedDescription; }
		}
		public string SelectedDescription
		{
			get { return this._selectedDescription; }
		}

		public bool NeedData
		{
			get { return this._needData; }
		}
		#endregion

		/// <summary>
		/// Returns the action to its unselected state and also undoes any change made through the
		/// OrderId setter.
		/// </summary>
		public void ResetSelection()
		{
			this._selected = false;
			this._data = "";
			this._dataDescription = "";
			this._orderId = this._defOrderId;
		}
		/// <summary>
		/// Creates the dialog if it does not exist yet. The dialog then re-encodes the data as
		/// "A&lt;address&gt;|T&lt;templateId&gt;" and uses the address as the description. For
		/// example, _data "Auser1|T7" with template 7 found comes back unchanged, with the
		/// description "user1".
		/// </summary>
		public void UpdateDataDescription()
		{
			(this.RuleDialog as ucBaseRuleDialog).SetData(this._component, this._data);
			(this.RuleDialog as ucBaseRuleDialog).GetData(out this._data, out this._dataDescription);
		}
	}
}
