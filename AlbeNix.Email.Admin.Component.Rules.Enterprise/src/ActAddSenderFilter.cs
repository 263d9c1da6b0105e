/*
 * Describes the rule action that adds a message's sender to a filter, and exposes fixed metadata,
 * per-rule selection state and a lazily created editor control through IAction. The constructor
 * works out the license flag and display strings once, then calls ResetSelection so each instance
 * starts unselected, with empty data and the default order 40. Data holds the serialized filter
 * reference. UpdateDataDescription pushes it into the editor with SetData and reads it back with
 * GetData, so Data and DataDescription are refreshed together in the editor's own encoding.
 */
using System;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component {
    public class ActAddSenderFilter : IAction {
        /// <summary>
        /// Kept for UpdateDataDescription, which hands it to the editor's SetData so the editor can
        /// look up filters.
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

        public ActAddSenderFilter(IAlbeNixEmailComponent component) {
            _component = component;
            // Evaluated once from the installed license, and only these four application types
            // make the action licensed. LicenseIsValid returns this stored value, so a later
            // license change does not show up.
            _LicenseIsValid = ((_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNix)
                            || (_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixHosted)
                            || (_component.Installation.License.Application == LicenseApplicationTypeEnum.ArchivingAgent)
                            || (_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixMss));

            _orderId = 40;
            // Remembered so that ResetSelection can restore OrderId after callers change it.
            _defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_FILTERS");
            _constant = RuleSecondaryActionEnum.AddSenderFilter;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDSENDERTOFILTER_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDSENDERTOFILTER_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDSENDERTOFILTER_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDSENDERTOFILTER_SELECTED_DESC");
            _needData = true;
            _ruleDialog = null;

            ResetSelection();
        }

        public System.Windows.Forms.UserControl RuleDialog {
            get {
                // Created on first access and reused afterwards, so the SetData and GetData calls
                // in UpdateDataDescription act on the same control instance that callers display.
                if (_ruleDialog == null) {
                    _ruleDialog = new ucActAddSenderFilter(this);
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
            // False after ResetSelection, because Data is then an empty string; a null Data also
            // counts as no data.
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
        /// SetData must run before GetData, so that GetData reads back what was just loaded; the
        /// result overwrites both _data and _dataDescription. The cast throws InvalidCastException
        /// if the editor does not derive from ucBaseRuleDialog.
        /// </summary>
        public void UpdateDataDescription() {
            ((ucBaseRuleDialog)this.RuleDialog).SetData(_component, this._data);
            ((ucBaseRuleDialog)this.RuleDialog).GetData(out this._data, out this._dataDescription);
        }
    }
}
