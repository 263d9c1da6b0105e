using System.Windows.Forms;

using Xceed.Grid;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Rule action for custom delivery status notifications. Its Data is the string produced by
	/// ucActCustomDSN.GetData.
	/// </summary>
	public class ActCustomDSN : IAction
	{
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

        #region Constructors
        /// <summary>
        /// Constructor. Setups all the needed fields/data
        /// </summary>
        public ActCustomDSN(IAlbeNixEmailComponent component)
		{
            // save component
            this._component = component;
            // The license check is done once at construction, so a later license change is not
            // reflected in this instance.
            this._LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseStandard ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.Standard ||
                component.Installation.License.Application == LicenseApplicationTypeEnum.Lite;

            // 26 is the default position. ResetSelection restores OrderId to it.
            this._orderId = 26;
            this._defOrderId = this._orderId;
            this._category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");

            // set constant
            this._constant = RuleSecondaryActionEnum.CustomDSN;

            this._name = ResourceUtils.GetString("PP4_RULES_ACTIONS_CUSTOMDSN_NAME");
            this._description = ResourceUtils.GetString("PP4_RULES_ACTIONS_CUSTOMDSN_DESC");
            this._unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CUSTOMDSN_UNSELECTED_DESC");
            this._selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CUSTOMDSN_SELECTED_DESC");
            
            this._needData = true;
            this._ruleDialog = null;
            
            // Sets Data and DataDescription to empty strings rather than null, so HasData starts
            // false.
            this.ResetSelection();
        }
        #endregion Constructor

        #region Public Methods

        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            return  type == RuleTypeEnum.Outbound || 
                    type == RuleTypeEnum.RiskModel || 
                    type == RuleTypeEnum.Inbound;
        }

        #endregion Public methods

        #region IAction

        #region IAction - Properties

        /// <summary>
        /// Gets the actual RuleDialog UserControl,
        /// that can be displayed for this action
        /// </summary>
        public UserControl RuleDialog   
        {   
            get 
            {
                // The dialog is created once and then reused, so every SetData call on it works on
                // the same control instance.
                if (this._ruleDialog == null)
                    this._ruleDialog = new ucActCustomDSN(this);
                return this._ruleDialog;
            }
        }

        /// <summary>
        /// Get's/Sets the order ID for the action.
        /// </summary>
        public int OrderId             
        { 
            get { return this._orderId; } 
            set { this._orderId = value; } 
        }

        /// <summary>
        /// Gets the default order ID for this action
        /// </summary>
        public int DefaultOrderId         
        { 
            get { return this._defOrderId; } 
        }

        /// <summary>
        /// Gets boolean indicating if this action is valid for the current license.
        /// </summary>
        public bool LicenseIsValid         
        { 
            get { return this._LicenseIsValid; } 
        }

        /// <summary>
        /// Gets the Category Name of this action
        /// </summary>
        public string Category         
        { 
            get { return this._category; } 
        }

        /// <summary>
        /// Gets the Constant ID of this action
        /// </summary>
        public RuleSecondaryActionEnum Constant               
        { 
            get { return this._constant; } 
        }

        /// <summary>
        /// Gets the Name Of this action
        /// </summary>
        public string Name              
        { 
            get { return this._name; } 
        }

        /// <summary>
        /// Gets the Description for this action
        /// </summary>
        public string Description         
        { 
            get { return this._description; } 
        }

        /// <summary>
        /// Gets/Sets boolean indicating if this action is selected
        /// </summary>
        public bool Selected                
        { 
            get { return this._selected; } 
            set { this._selected = value; }
        }
        
        /// <summary>
        /// Gets boolean indicating if this action has extra data
        /// </summary>
        public bool HasData                   
        { 
            // "HTML" on its own already counts as data.
            get { return !string.IsNullOrEmpty(this._data); } 
        }
        
        /// <summary>
        /// Gets/Sets the Data for this action
        /// </summary>
        public string Data                   
        { 
            get { return this._data; } 
            set { this._data = value; }
        }
        
        /// <summary>
        /// Gets/Sets the Data Description for this action
        /// </summary>
        public string DataDescription     
        { 
            get { return this._dataDescription; } 
            set { this._dataDescription = value; }
        }

        /// <summary>
        /// Gets the description of this action when it's unselected
        /// </summary>
        public string UnselectedDescription   
        { 
            get { return this._unselectedDescription; } 
        }

        /// <summary>
        /// Gets the description of this action when it's selected
        /// </summary>
        public string SelectedDescription   
        { 
            get { return this._selectedDescription; } 
        }

        /// <summary>
        /// Indicates if the rule needs extra data
        /// to perform its functions, and defined in the rule dialog
        /// </summary>
        public bool NeedData                  
        { 
            get { return this._needData; } 
        }

		#endregion IAction - Properties

		#region IAction - Methods

        /// <summary>
        /// Resets the action (sets it unselected, clears its data and sets its orderId to the default)
        /// </summary>
        public void ResetSelection()
        {
            // This resets through the OrderId and DataDescription properties, so the result is the
            // same as if the setters had been called from outside.
            this._selected = false;
            this._data = "";
            this.DataDescription = "";
            this.OrderId = this.DefaultOrderId;
        }

        /// <summary>
        /// Updates the DataDescription for this action,
        /// based on its data
        /// </summary>
        public void UpdateDataDescription()
        {
            (this.RuleDialog as ucBaseRuleDialog).SetData(this._component, this._data);
            (this.RuleDialog as ucBaseRuleDialog).GetData(out this._data, out this._dataDescription);
        }


		#endregion IAction - Methods

		#endregion IAction
	}
}
