/*
 * Represents the rule secondary action that removes a sender from a chosen filter. The constructor
 * fills fixed names and descriptions from resources, checks the license and resets the selection
 * state. The rule dialog control reads and writes the action's Data string, which is one type
 * letter followed by a filter ID. UpdateDataDescription runs that string through the dialog to
 * refresh Data and DataDescription together.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component {
    public class ActRemoveSenderFilter: QuariTo.AlbeNix.Email.Data.Common.IAction {

        private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

        /// <summary>
        /// Computed once in the constructor from the installation license, so a later license
        /// change does not update it.
        /// </summary>
        private bool _LicenseIsValid;
        /// <summary>
        /// Keeps the starting order so ResetSelection can undo any change made through the OrderId
        /// setter.
        /// </summary>
        private int _defOrderId;
        private int _orderId;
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
        private System.Windows.Forms.UserControl _ruleDialog;

        public ActRemoveSenderFilter(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component) {
            _component = component;
            // True only for these four license application types; every other type leaves the
            // action unlicensed.
            _LicenseIsValid =   component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Office365PP4 ||
                                component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.ExchangePP4 ||
                                component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.Gmail ||
                                component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.SBS;
            // The order comes from the enum's numeric value, so both order fields start equal.
            _orderId = (int)QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum.RemoveSenderFilter;
            _defOrderId = _orderId;
            _category = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_FILTERS");
            _constant = QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum.RemoveSenderFilter;
            _name = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVESENDERTOFILTER_NAME");
            _description = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVESENDERTOFILTER_DESC");
            _unselectedDescription = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVESENDERTOFILTER_UNSELECTED_DESC");
            _selectedDescription = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVESENDERTOFILTER_SELECTED_DESC");
            _needData = true;
            _ruleDialog = null;
            // Clears selection and sets Data and DataDescription to empty strings, so HasData
            // reads false until data is assigned.
            ResetSelection();
        }
        #region IAction Members

        /// <summary>
        /// Only these three rule types accept this action; any other type returns false.
        /// </summary>
        public bool RuleTypeIsValid(QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum type) {
            return type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.AFC || type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.ContentFilter || type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.Handover;
        }

        public System.Windows.Forms.UserControl RuleDialog {
            get {
                // Built on first access and then reused, so every later call returns the same
                // control, which holds a reference to this action.
                if (_ruleDialog == null) {
                    _ruleDialog = new QuariTo.AlbeNix.Email.Admin.Component.ucActRemoveSenderFilter(this);
                }
                return _ruleDialog;

            }
        }

        public int OrderId {
            get {
                return _orderId;
            }
            set {
                _orderId = value;
            }
        }

        public int DefaultOrderId {
            get {
                return _defOrderId;
            }
        }

        public bool LicenseIsValid {
            get {
                return _LicenseIsValid;
            }
        }

        public string Category {
            get {
                return _category;
            }
        }

        public QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum Constant {
            get {
                return _constant;
            }
        }

        public string Name {
            get {
                return _name;
            }
        }

        public string Description {
            get {
                return _description;
            }
        }
        public bool Selected {
            get {
                return _selected;
            }
            set {
                _selected = value;
            }
        }
        public bool HasData {
            get {
                // Null and empty strings both count as no data.
                return (_data != null && _data.Length > 0);
            }
        }
        public string Data {
            get {
                return _data;
            }
            set {
                _data = value;
            }
        }
        public string DataDescription {
            get {
                return _dataDescription;
            }
            set {
                _dataDescription = value;
            }
        }
        public string UnselectedDescription {
            get {
                return _unselectedDescription;
            }
        }
        public string SelectedDescription {
            get {
                return _selectedDescription;
            }
        }

        public bool NeedData {
            get {
                return _needData;
            }
        }

        /// <summary>
        /// Restores OrderId to the default and clears Data and DataDescription, returning the
        /// action to its just-constructed state.
        /// </summary>
        public void ResetSelection() {
            _selected = false;
            _data = "";
            _dataDescription = "";
            _orderId = _defOrderId;
        }



        /// <summary>
        /// Loads the current Data into the dialog, then reads Data and the description back from
        /// it. For example, with Data "D7", SetData checks the domain option and looks up filter 7.
        /// If the filter exists, its name fills the text box, and GetData returns "D7" plus that
        /// name as the description. RuleDialog must be a ucBaseRuleDialog for the casts to succeed.
        /// </summary>
        public void UpdateDataDescription() {
            (this.RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).SetData(_component, _data);
            (this.RuleDialog as QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog).GetData(out _data, out _dataDescription);
        }

        #endregion
    }
}
