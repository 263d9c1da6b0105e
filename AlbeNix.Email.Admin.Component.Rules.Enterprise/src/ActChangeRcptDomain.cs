/*
 * Defines the rule action tagged RuleSecondaryActionEnum.change_recipient_domain, which takes a
 * domain string. At construction it fills fixed metadata from resource strings, works out license
 * validity once and sets the selection to its defaults. The editing dialog, a
 * ucActChangeRcptDomain, is created on first use and then kept. UpdateDataDescription passes the
 * stored data through that dialog, so the data and its description come from the dialog's text
 * box.
 */
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ActChangeRcptDomain : IAction
	{
        #region constructor

        public ActChangeRcptDomain(IAlbeNixEmailComponent component)
		{
           _component = component;
            
            // Only these four application types count as licensed, and any other type yields
            // false. The check runs once here, so a license change after construction does not
            // update LicenseIsValid.
            _LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.LITE ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.STANDARD ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.SECURE ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.ENTHNOREPAIR;

            // The starting order is copied into _defOrderId so that ResetSelection can restore it
            // after the OrderId setter has changed it.
            _orderId = 52;
            _defOrderId = _orderId;

            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");

            _constant = RuleSecondaryActionEnum.change_recipient_domain ;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGERCPTDOMAIN_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGERCPTDOMAIN_DESC");

            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGERCPTDOMAIN_UNSELECTED_DESC");
            _selectedDescription =ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGERCPTDOMAIN_SELECTED_DESC");
            // This action always requires data: the domain typed into the dialog.
            _needData = true;

			// Left null here and built on first access to RuleDialog, so no control is created
			// until the dialog is needed.
			_ruleDialog = null;

            // Starts the action unselected with empty data, so HasData is false until a domain is
            // set.
            ResetSelection();
        }

        #endregion

        #region IAction members
        #region private data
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
        #region public methods

        /// <summary>
        /// The action is offered for inbound, outbound and internal rules. Any other RuleTypeEnum
        /// value returns false.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            return (type == RuleTypeEnum.INBOUND) ||
                (type == RuleTypeEnum.OUTBOUND) ||
                (type == RuleTypeEnum.INTERNAL);
        }

        public UserControl RuleDialog
        {
            get
            {
                // One dialog instance is cached and reused. Its text box keeps whatever was last
                // typed until SetData overwrites it.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucActChangeRcptDomain(this);
                }
                return _ruleDialog;
            }
        }

	    #endregion
	    #region public properties

        public int OrderId
        {
            set
            {
                _orderId = value;
            }
            get
            {
                return _orderId;
            }
        }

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
            set
            {
                _selected = value;
            }
            get
            {
                return _selected;
            }
        }

        public bool HasData
        {
            get
            {
                // The Data setter accepts null, so both null and "" make HasData false.
                return (_data != null) && (_data.Length > 0);
            }
        }

        public string Data
        {
            set
            {
                _data = value;
            }
            get
            {
                return _data;
            }
        }

        public string DataDescription
        {
            set
            {
                _dataDescription = value;
            }
            get
            {
                return _dataDescription;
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
        #endregion

        #region public methods

        /// <summary>
        /// Puts the action back to its defaults: unselected, empty data and description, and the
        /// default order 52. The cached dialog is not cleared.
        /// </summary>
        public void ResetSelection()
        {
            _selected = false;

            _data = "";
            _dataDescription = "";

            _orderId = _defOrderId;
        }

		/// <summary>
		/// Creates the dialog if needed, loads _data into its text box and then reads it back
		/// through out parameters. Because the dialog returns its text as both values,
		/// _dataDescription ends up equal to _data. For example, "example.org" comes back as both.
		/// The casts work because RuleDialog always holds a ucActChangeRcptDomain.
		/// </summary>
		public void UpdateDataDescription()
		{
			((ucBaseRuleDialog)RuleDialog).SetData(_component,_data);
            ((ucBaseRuleDialog)RuleDialog).GetData(out _data,out _dataDescription);
        }
        #endregion
        #endregion
	}
}
