namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System;
    using System.Text;
    using Data.Common;
    using Resources;
    using Common;
    using Xceed.SmartUI.UIStyle;
    using System.Windows.Forms;

    /// <summary>
    /// Rule action that removes read-receipt requests. It takes no data: its dialog has no
    /// inputs and returns empty strings.
    /// </summary>
    public class ActRemoveReadReq : IAction
    {
        private IAlbeNixEmailComponent _component;

        private Boolean _LicenseIsValid;
        
        private int _defOrderId;
        private int _orderId;
        private String _category;
        private RuleSecondaryActionEnum _constant;
        private String _name;
        private String _description;

        private Boolean _selected;

        private String _data;
        private String _dataDescription;
        private String _unselectedDescription;
        private String _selectedDescription;
        private Boolean _needData;

        private UserControl _ruleDialog;


        public ActRemoveReadReq(IAlbeNixEmailComponent component)
        {
            this._component = component;
            // Only four editions allow this action, fewer than the six that enable the component.
            this._LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.AgentStandardEncryption) ||
                                   (component.Installation.License.Application == LicenseApplicationTypeEnum.AgentStandardOutgoing) ||
                                   (component.Installation.License.Application == LicenseApplicationTypeEnum.AgentEnterprise) ||
                                   (component.Installation.License.Application == LicenseApplicationTypeEnum.Agent360);
            this._orderId = 17;
            // ResetSelection restores OrderId from this default, so it must be set before the
            // reset call below.
            this._defOrderId = this._orderId;
            this._category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
            this._constant = RuleSecondaryActionEnum.RemoveReadRequest;
            this._name = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVEREADREQ_NAME");
            this._description = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVEREADREQ_DESC");
            this._unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVEREADREQ_UNSELECTED_DESC");
            this._selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_REMOVEREADREQ_SELECTED_DESC");
            this._needData = false;
            this._ruleDialog = null;
            // Must run last. If it ran before the default order was set, OrderId would reset to 0.
            this.ResetSelection();
        }

        /// <summary>
        /// CHECK, AUDIT and Quarantine rules accept this action; every other rule type rejects it.
        /// </summary>
        public Boolean RuleTypeIsValid(RuleTypeEnum type)
        {
            return type == RuleTypeEnum.CHECK || 
                   type == RuleTypeEnum.AUDIT || 
                   type == RuleTypeEnum.Quarantine;
        }

        public System.Windows.Forms.UserControl RuleDialog
        {
            get
            {
                // The dialog is created on first access and reused for later reads.
                if (this._ruleDialog == null)
                {
                    this._ruleDialog = new ucActRemoveReadReq(this);
                }
                return this._ruleDialog; 
            }
        }

        #region IAction Members

        public Int32 OrderId
        {
            get
            {
                return this._orderId;
            }
            set
            {
                this._orderId = value;
            }
        }

        public Int32 DefaultOrderId
        {
            get
            {
                return this._defOrderId;
            }
        }

        public Boolean LicenseIsValid
        {
            get { return this._LicenseIsValid; }
        }

        public String Category
        {
            get { return this._category; }
        }

        public RuleSecondaryActionEnum Constant
        {
            get { return this._constant; }
        }

        public String Name
        {
            get { return this._name; }
        }

        public String Description
        {
            get { return this._description; }
        }

        public Boolean Selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
            }
        }

        /// <summary>
        /// For this action it is always false after UpdateDataDescription, because the dialog
        /// returns empty data.
        /// </summary>
        public Boolean HasData
        {
            get { return !string.IsNullOrEmpty(this._data); }
        }

        public String Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }

        public String DataDescription
        {
            get
            {
                return this._dataDescription;
            }
            set
            {
                this._dataDescription = value;
            }
        }

        public String UnselectedDescription
        {
            get
            {
                return this._unselectedDescription;
            }
        }

        public String SelectedDescription
        {
            get
            {
                return this._selectedDescription;
            }
        }

        public Boolean NeedData
        {
            get
            {
                return this._needData;
            }
        }

        /// <summary>
        /// Clears selection and data, and puts OrderId back to its default of 18.
        /// </summary>
        public void ResetSelection()
        {
            this._selected = false;
            this._data = "";
            this._dataDescription = "";
            this._orderId = this._defOrderId;
        }

        /// <summary>
        /// SetData has to come before GetData. For this dialog, GetData overwrites both fields with
        /// empty strings.
        /// </summary>
        public void UpdateDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(this._component, this._data);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out this._data, out this._dataDescription);
        }
        #endregion
    }
}
