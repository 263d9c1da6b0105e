using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Specialized rule action Component for email rules. Decompress archived files.
    /// </summary>
    public class ActDecompress : IAction
    {
        #region Private Class Members
        /// <summary>
        /// Supplies the installation licence read once in the constructor and the component handed
        /// to the settings dialog in UpdateDataDescription.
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
        private UserControl _ruleDialog;
        #endregion

        #region Constructors
        /// <summary>
        /// Class Constructor
        /// </summary>
        public ActDecompress(IAlbeNixEmailComponent component)
        {
            _component = component;

            // Evaluated once at construction, so a licence change is not seen by an existing
            // instance. Any application type not listed here leaves the action unavailable.
            _LicenseIsValid = (_component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNix
                || _component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixManager
                || _component.Installation.License.Application == LicenseApplicationTypeEnum.QTrustManager
                || _component.Installation.License.Application == LicenseApplicationTypeEnum.QTrust
                || _component.Installation.License.Application == LicenseApplicationTypeEnum.AlbeNixInspector);

            // Order 20 becomes the default as well, and ResetSelection returns to it, so both
            // fields must be set before ResetSelection is called below.
            _orderId = 20;
            _defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
            _constant = RuleSecondaryActionEnum.DecompressFiles;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_DECOMPRESSFILES_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_DECOMPRESSFILES_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_DECOMPRESSFILES_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_DECOMPRESSFILES_SELECTED_DESC");
            _needData = true;
            _ruleDialog = null;
            // Must run after _defOrderId is assigned; otherwise the reset would put the order back
            // to zero rather than 20.
            this.ResetSelection();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a value indicating is the specified rule type is valid for this action.
        /// </summary>
        /// <param name="type">The rule type to test.</param>
        /// <returns>True if the specified rule type is valid for this action; otherwise, false.</returns>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Only lateral scanning rules may offer this action; every other rule type returns
            // false.
            return type == RuleTypeEnum.LateralScanning;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the rule dialog.
        /// </summary>
        /// <value>The rule dialog.</value>
        public UserControl RuleDialog
        {
            get
            {
                // The dialog is created on first use and then reused, so every later call acts on
                // the same control instance.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucActDecompress(this);
                }

                return _ruleDialog;
            }
        }

        /// <summary>
        /// Gets or sets the order id for this action.
        /// </summary>
        /// <value>The order id for this action.</value>
        public int OrderId
        {
            get
            {
                return _orderId;
            }
            set
            {
                // No range check is made; any integer is stored as given, and ResetSelection later
                // restores the default.
                _orderId = value;
            }
        }

        /// <summary>
        /// Gets the default order id for this action.
        /// </summary>
        /// <value>The default process order.</value>
        public int DefaultOrderId
        {
            get
            {
                return _defOrderId;
            }
        }

        /// <summary>
        /// Gets the license is valid.
        /// </summary>
        /// <value>The license is valid.</value>
        public bool LicenseIsValid
        {
            get
            {
                return _LicenseIsValid;
            }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get
            {
                return _category;
            }
        }

        /// <summary>
        /// Gets the constant.
        /// </summary>
        /// <value>The constant.</value>
        public RuleSecondaryActionEnum Constant
        {
            get
            {
                return _constant;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                return _description;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ActDecompress"/> is selected.
        /// </summary>
        /// <value><c>True</c> if selected; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Gets a value indicating whether the data is set.
        /// </summary>
        /// <value><c>True</c> if not empty; otherwise, <c>false</c>.</value>
        public bool HasData
        {
            get
            {
                // A null value and an empty string both count as no data, so resetting to "" makes
                // this false.
                return !string.IsNullOrEmpty(_data);
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public string Data
        {
            get
            {
                return _data;
            }
            set
            {
                // Null is accepted as given; HasData treats it as empty.
                _data = value;
            }
        }

        /// <summary>
        /// Gets or sets the data description.
        /// </summary>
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

        /// <summary>
        /// Gets the unselected description.
        /// </summary>
        /// <value>The unselected description.</value>
        public string UnselectedDescription
        {
            get
            {
                return _unselectedDescription;
            }
        }

        /// <summary>
        /// Gets the selected description.
        /// </summary>
        /// <value>The selected description.</value>
        public string SelectedDescription
        {
            get
            {
                return _selectedDescription;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ActDecompress"/> needs data to be created.
        /// </summary>
        /// <value><c>True</c> if the action requires data; otherwise, <c>false</c>.</value>
        public bool NeedData
        {
            get
            {
                return _needData;
            }
        }
        #endregion
        #region Supporting Functions
        /// <summary>
        /// Resets the selection.
        /// </summary>
        public void ResetSelection()
        {
            _selected = false;
            _data = "";
            _dataDescription = "";
            // Restores the default order along with the selection, so a reset undoes any order the
            // user changed.
            _orderId = _defOrderId;
        }

        /// <summary>
        /// Updates the data description.
        /// </summary>
        public void UpdateDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
        }
        #endregion
    }
}
