/*
 * Describes a message-modifying rule action that adds a disclaimer and is offered only for inbound
 * rules. The constructor decides once whether the installed license allows the action. It loads
 * the action's display texts from resources and marks the action as needing data. Per-rule state
 * (selected flag, data, data description and order) starts empty through ResetSelection and can be
 * cleared back to that state later. The editing control is created lazily and reused.
 * UpdateDataDescription passes the current data through that control and stores whatever data and
 * description it hands back.
 */
using System;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ActAddDisclaimer : IAction
    {
        IAlbeNixEmailComponent _component;
        /// <summary>
        /// Computed once in the constructor; LicenseIsValid only returns this cached value.
        /// </summary>
        bool _LicenseIsValid;

        /// <summary>
        /// Keeps the starting order so ResetSelection can undo changes made through the OrderId
        /// setter; for example, after OrderId is set to 3, a reset brings it back to 9.
        /// </summary>
        int _defOrderId;
        int _orderId;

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


        public ActAddDisclaimer(IAlbeNixEmailComponent component)
        {
            _component = component;
            // True only when the license application is one of the seven listed types; any other
            // type leaves the action unlicensed.
            _LicenseIsValid =
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.SMTPEnforcer) ||
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.SMTPGateway) ||
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.Enforcer_4X) ||
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.EnforcerMX_4X) ||
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.SMTPGateway_4X) ||
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.SMTPEnforcer_4X) ||
                    (component.Installation.License.Application == LicenseApplicationTypeEnum.FilteringSecurityAgentLicense);

            _orderId = 9;
            _defOrderId = _orderId;

            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
            _constant = RuleSecondaryActionEnum.AddDisclaimer;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDDISCLAIMER_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDDISCLAIMER_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDDISCLAIMER_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDDISCLAIMER_SELECTED_DESC");

            _needData = true;
            _ruleDialog = null;

            // Runs after _defOrderId is set, so the action starts unselected, with empty data and
            // description and order 9.
            this.ResetSelection();
        }

        #region IAction Members

        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Every rule type other than inbound returns false.
            return (type == RuleTypeEnum.InBound);
        }

        public UserControl RuleDialog
        {
            get
            {
                // Built on first access and then cached, so every later caller gets the same
                // control instance.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucActAddDisclaimer(this);
                }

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
            get { return _LicenseIsValid; }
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
            // Null and empty string both count as no data, so HasData is false right after
            // ResetSelection.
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
        /// Creates the dialog if needed, hands it the component and the current data, then
        /// overwrites both _data and _dataDescription with the out values the dialog returns.
        /// </summary>
        public void UpdateDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
        }

        #endregion
    }
}
