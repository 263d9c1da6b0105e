/*
 * Defines the rule action that sends a notification, and presents fixed metadata, per-rule
 * selection state and an editor control through IAction. Its display strings and license flag are
 * set once in the constructor, which then calls ResetSelection. A new instance is therefore
 * unselected, has empty data and sits at the default order 30. The notification settings travel as
 * the Data string, which UpdateDataDescription round-trips through the editor to refresh Data and
 * DataDescription together.
 */
using System;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component {
    public class ActEmailNotification : IAction {
        /// <summary>
        /// Needed by UpdateDataDescription, which passes it to the editor's SetData.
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
        private string _data;
        private string _dataDescription;
        private string _unselectedDescription;
        private string _selectedDescription;
        private bool _needData;
        private System.Windows.Forms.UserControl _ruleDialog;

        public ActEmailNotification(IAlbeNixEmailComponent component) {
            _component = component;
            // Computed once from the installed license: only these four application types make the
            // action licensed, and LicenseIsValid keeps this value for the object's lifetime.
            _LicenseIsValid = ((_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNix)
                            || (_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixHosted)
                            || (_component.Installation.License.Application == LicenseApplicationTypeEnum.ArchivingAgent)
                            || (_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixMss));

            _orderId = 30;
            // Copy of the initial order that ResetSelection uses to undo any change made through
            // OrderId.
            _defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_NOTIFICATIONS");
            _constant = RuleSecondaryActionEnum.SendNotification;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNOTIFICATION_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNOTIFICATION_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNOTIFICATION_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_SENDNOTIFICATION_SELECTED_DESC");
            _needData = true;
            _ruleDialog = null;

            ResetSelection();
        }

        public System.Windows.Forms.UserControl RuleDialog {
            get {
                // Built on first request and then cached, so repeated calls return the same
                // control that UpdateDataDescription drives.
                if (_ruleDialog == null) {
                    _ruleDialog = new ucActEmailNotification(this);
                }
                return _ruleDialog;
            }
        }

        public int OrderId {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public int DefaultOrderId {
            get { return _defOrderId; }
        }

        public bool LicenseIsValid {
            get { return _LicenseIsValid; }
        }

        public string Category {
            get { return _category; }
        }

        public RuleSecondaryActionEnum Constant {
            get { return _constant; }
        }

        public string Name {
            get { return _name; }
        }

        public string Description {
            get { return _description; }
        }

        public bool Selected {
            get { return _selected; }
            set { _selected = value; }
        }

        public bool HasData {
            // Empty Data, as ResetSelection leaves it, and null Data both report no data.
            get { return (!String.IsNullOrEmpty(_data)); }
        }

        public string Data {
            get { return _data; }
            set { _data = value; }
        }

        public string DataDescription {
            get { return _dataDescription; }
            set { _dataDescription = value; }
        }

        public string UnselectedDescription {
            get { return _unselectedDescription; }
        }

        public string SelectedDescription {
            get { return _selectedDescription; }
        }

        public bool RuleTypeIsValid(RuleTypeEnum type) {
            // Inbound, Outbound and Internal rules accept this action; every other rule type is
            // rejected.
            return ((type == RuleTypeEnum.Inbound) || (type == RuleTypeEnum.Outbound) || (type == RuleTypeEnum.Internal));
        }

        public bool NeedData {
            get { return _needData; }
        }

        public void ResetSelection() {
            _selected = false;
            _data = "";
            _dataDescription = "";
            _orderId = _defOrderId;
        }

        /// <summary>
        /// SetData loads the current _data into the editor before GetData writes both _data and
        /// _dataDescription back, so the stored string takes whatever form the editor produces. The
        /// cast throws InvalidCastException if the editor does not derive from ucBaseRuleDialog.
        /// </summary>
        public void UpdateDataDescription() {
            ((ucBaseRuleDialog)this.RuleDialog).SetData(_component, this._data);
            ((ucBaseRuleDialog)this.RuleDialog).GetData(out this._data, out this._dataDescription);
        }
    }
}
