/*
 * Describes the send-BCC secondary rule action to the rules editor. It holds the action's display
 * texts, category, sort order, and the user's current selection and data, and it reports which
 * rule types and licenses allow the action. The constructor fixes the defaults and then calls
 * ResetSelection to clear the user state. The settings editor is a ucActSendBCC built on first
 * use, and UpdateDataDescription passes the stored data through it to refresh both the data and
 * its description.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Xceed.UI;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Editors;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ActSendBCC : IAction
	{
		IAlbeNixEmailComponent _component;
		bool _LicenseIsValid;
		/// <summary>
		/// _defOrderId keeps the initial order so that ResetSelection can restore _orderId after
		/// OrderId has been changed from outside.
		/// </summary>
		int _defOrderId, _orderId;
		string _category;
		RuleSecondaryActionEnum _constant;
		string _name;
		string _description;
		bool _selected;
		string _data;
		string _dataDescription;
		string _unselectedDescription;
		string _selectedDescription;
		bool _needData;



		UserControl _ruleDialog;

		public ActSendBCC(IAlbeNixEmailComponent component)
		{
			// The license result is computed once here; only seven license application types make
			// LicenseIsValid true, and any other type leaves it false.
			this._component = component;

			// PESUPP-7 check license
			_LicenseIsValid =
			(component.Installation.License.Application == LicenseApplicationTypeEnum.ConnectPro) ||
			(component.Installation.License.Application == LicenseApplicationTypeEnum.Messenger) ||
			(component.Installation.License.Application == LicenseApplicationTypeEnum.Protect) ||
			(component.Installation.License.Application == LicenseApplicationTypeEnum.ConnectPlusXM75K) ||
			(component.Installation.License.Application == LicenseApplicationTypeEnum.ConnectPlusXM150K) ||
			(component.Installation.License.Application == LicenseApplicationTypeEnum.ConnectPlusHA) ||
			(component.Installation.License.Application == LicenseApplicationTypeEnum.Archive);




			_orderId = 27;
			// The default must be stored before ResetSelection runs below, because the reset
			// copies _defOrderId back into _orderId.
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_DUPLICATION");
			_constant = RuleSecondaryActionEnum.SendBCC;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDBCC_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDBCC_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDBCC_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDBCC_SELECTED_DESC");
			_needData = true;

			_ruleDialog = null;

			// The action starts unselected, with empty data and description, at order 27.
			this.ResetSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Only the general, outbound-only and both journaling rule types accept this action;
			// for example, RuleTypeEnum.General returns true and any other value returns false.
			return ((type == RuleTypeEnum.General) ||
				(type == RuleTypeEnum.OutboundMessagesOnly) ||
				(type == RuleTypeEnum.JournalingInbound) ||
				(type == RuleTypeEnum.JournalingOutbound));
		}

		public UserControl RuleDialog
		{
			get
			{
				// One dialog is created per action instance; every later read returns that same
				// control.
				if(_ruleDialog == null)
				{
					_ruleDialog = new ucActSendBCC(this);
				}
				return _ruleDialog;
			}
		}


		public int OrderId
		{
			get
			{
				return _orderId;
			} // END - get
			set
			{
				_orderId = value;
			} // END - set
		}  // END - OrderId property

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
				// Null and empty data both count as no data, so right after ResetSelection, which
				// stores "", this is false.
				return (!String.IsNullOrEmpty(_data));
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

		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";

			// Any order set through OrderId is discarded here, so a moved action returns to 27.
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Reading RuleDialog builds the dialog if needed, and the cast requires it to be a
		/// ucBaseRuleDialog. SetData gives it the component and the current data, and GetData then
		/// overwrites both _data and _dataDescription with what the dialog returns.
		/// </summary>
		public void UpdateDataDescription()
		{
			((ucBaseRuleDialog)(RuleDialog)).SetData(_component, _data);
			((ucBaseRuleDialog)(RuleDialog)).GetData(out _data, out _dataDescription);
		}
	} // END - class ActSendBCC
} // END - QuariTo.AlbeNix.Email.Admin.Component namespace
