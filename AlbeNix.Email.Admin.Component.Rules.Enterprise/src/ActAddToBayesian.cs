/*
 * Describes one secondary rule action, AddToBayesian, through the IAction contract. The
 * constructor loads its fixed metadata (category, name, descriptions) from resources and works out
 * a license flag once. Per-rule state is the selected flag, the data string, its description and
 * the order, and ResetSelection puts it back to defaults. The editing control is created on first
 * use of RuleDialog and then reused. UpdateDataDescription passes the current data into that
 * control and reads back the normalised data and its description, so the control must derive from
 * ucBaseRuleDialog.
 */
#region Using

using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.Win32;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ActAddToBayesian : QuariTo.AlbeNix.Email.Data.Common.IAction
    {
        private IAlbeNixEmailComponent _component;
        
        private bool _LicenseIsValid;
        private int  _defOrderId, _orderId;
        private string _category;
        RuleSecondaryActionEnum _constant;
        private string _name, _description;
        private bool _selected;
        private string _data, _dataDescription;
        private string _unselectedDescription, _selectedDescription;
        private bool _needData;

        System.Windows.Forms.UserControl _ruleDialog;

        public ActAddToBayesian(IAlbeNixEmailComponent component)
        {
            _component = component;

            // True only when the license application type is Primary or Classic. The flag is read
            // once here, so LicenseIsValid keeps this value for the life of the object.
            _LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Primary
                                || component.Installation.License.Application == LicenseApplicationTypeEnum.Classic);

            // The order is the numeric value of the enum constant. It is copied into _defOrderId
            // so that ResetSelection can put a reordered action back in its original place.
            _orderId = (int)RuleSecondaryActionEnum.AddToBayesian;
            _defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_FILTERS");
            _constant = RuleSecondaryActionEnum.AddToBayesian;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTOBAYESIAN_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTOBAYESIAN_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTOBAYESIAN_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTOBAYESIAN_SELECTED_DESC");
            // Reported through NeedData, which is true for this action.
            _needData = true;
            _ruleDialog = null;

            // ResetSelection copies _defOrderId into _orderId, so it must run after _defOrderId is
            // assigned above.
            ResetSelection();
        }
        /// <summary>
        /// Accepts Local, Global and PickUp rules. Any other rule type returns false.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            return ((type == RuleTypeEnum.Local)
                || (type == RuleTypeEnum.Global)
                || (type == RuleTypeEnum.PickUp));
        }
        /// <summary>
        /// Built on first access and cached, so every later call returns the same control with
        /// whatever state it holds.
        /// </summary>
        public System.Windows.Forms.UserControl RuleDialog         {            get 
                                                {                                                    if (_ruleDialog == null)                              _ruleDialog = new ucActAddToBayesian(this);                                                    return _ruleDialog;                                                    
                                                }
        }
        public int OrderId
        {
            get { return _orderId; }            set { _orderId = value; }
        }
        public int DefaultOrderId            {            get { return _defOrderId; }
        }
        public bool LicenseIsValid            {            get { return _LicenseIsValid; }
        }
        public string Category        {            get { return _category; }
        }
        public RuleSecondaryActionEnum Constant
        {
            get { return _constant; }
        }
        public string Name        {            get { return _name; }
        }
        public string Description        {            get { return _description; }
        }
        /// <summary>
        /// HasData is false for both null and empty data. Right after ResetSelection, data is ""
        /// and HasData is false.
        /// </summary>
        public bool Selected        {                                    get { return _selected; }            set { _selected = value; }                                }        public bool HasData
        {            get { return !string.IsNullOrEmpty(_data); }        }
        public string Data
        {            get { return _data; }            set { _data = value; }
        }
        public string DataDescription
        {            get { return _dataDescription; }            set { _dataDescription = value; }
        }
        public string UnselectedDescription        {            get { return _unselectedDescription; }
        }
        public string SelectedDescription       {           get { return _selectedDescription; }
        }
        public bool NeedData        {            get {return _needData; }
        }

        /// <summary>
        /// Clears the selection and the data and restores the order to the default set at
        /// construction. The resource-loaded name, category and descriptions are not touched.
        /// </summary>
        public void ResetSelection()
        {
            _selected = false;
            _data = "";
            _dataDescription = "";
            _orderId = _defOrderId;
        }
        /// <summary>
        /// Goes through RuleDialog, so the control is created here if needed. GetData then
        /// overwrites both _data and _dataDescription with what the control returns. If the control
        /// does not derive from ucBaseRuleDialog, the cast yields null and these calls throw.
        /// </summary>
        public void UpdateDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
            (RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
        }   
    }
}
