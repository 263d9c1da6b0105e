/*
 * Describes the header name/value rule condition to the rules editor: its category, name,
 * descriptions, order, whether it needs data, which rule types and licenses allow it, and the
 * selection state and data for both its condition and its exception forms. The constructor fills
 * every fixed setting and then clears both selections, so the data strings start as empty strings
 * rather than null. The editing control is created on the first read of RuleDialog and reused
 * afterwards, for the condition and the exception alike. UpdateConditionDataDescription and
 * UpdateExceptionDataDescription push the stored data into that control with SetData and read it
 * back with GetData. The stored data is therefore replaced by whatever the control rebuilds, and
 * the description comes from the same call.
 */
using System;
using System.Windows.Forms;
using System.Text;

using QuariTo.AlbeNix.Email.Data.Common; 
using QuariTo.AlbeNix.Email.Resources; 
using QuariTo.AlbeNix.Email.Admin.Common; 

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Summary description for CondHeaderNameValue.
    /// </summary>
    public class CondHeaderNameValue : ICondition
    {
        #region Private member variables
            
        /// <summary>
        /// Kept so the update methods can pass it to the dialog's SetData; the constructor also
        /// reads the installation license from it.
        /// </summary>
        private IAlbeNixEmailComponent _component; 
        
        /// <summary>
        /// Computed once in the constructor, so a later change to the component's license is not
        /// seen here.
        /// </summary>
        private bool _LicenseIsValid; 

        private int _orderId; 
        private string _category;
        private RuleConditionEnum  _conditionConstant;
        private RuleConditionEnum  _exceptionConstant;
        
        private string _name;
        private string _description;
        private bool _conditionSelected;
        private bool _exceptionSelected; 
        private string _conditionData;
        private string _conditionDataDescription;
        private string _exceptionData;
        private string _exceptionDataDescription;

        private string _unselectedDescription; 
        private string _selectedDescription; 


        // Flags indicating if data is needed to create the condition and if the condition 
        // is an achiving condition or not. 
        private bool _needData;
        private bool _archivingCondition;

        // The user control associated with the data. 
        private UserControl _ruleDialog;
        
        #endregion
        
        #region Class Constructor 

        /// <summary>
        /// The component must be non-null with a reachable Installation and License, because the
        /// license check dereferences them before any other field is set.
        /// </summary>
        public CondHeaderNameValue(IAlbeNixEmailComponent component)
        {
            _component = component; 

            // True for seven license application types; any other LicenseApplicationTypeEnum value
            // gives false.
            _LicenseIsValid = (
                                (component.Installation.License.Application == LicenseApplicationTypeEnum.Professional) ||
                                (component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise) || 
                                (component.Installation.License.Application == LicenseApplicationTypeEnum.Advanced) ||
					            (component.Installation.License.Application == LicenseApplicationTypeEnum.SecureImpact) ||
					            (component.Installation.License.Application == LicenseApplicationTypeEnum.SignatureServer) ||
					            (component.Installation.License.Application == LicenseApplicationTypeEnum.ReportServer) ||
					            (component.Installation.License.Application == LicenseApplicationTypeEnum.SpoolerOnly)); 


            // Update the settings for this rule 
            _orderId = 26; 
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_HEADERS");
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERNAMEVALUE_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERNAMEVALUE_DESC");
            _conditionConstant = RuleConditionEnum.HeaderNameValue;
            _exceptionConstant = RuleConditionEnum.ExceptHeaderNameValue;
            // The condition carries header name/value pairs, so it needs data, and it reports
            // itself as an archiving condition through ArchivingCondition.
            _needData = true; 
            _archivingCondition = true ; 
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERNAMEVALUE_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_HEADERNAMEVALUE_SELECTED_DESC");
            // Left null here; RuleDialog creates the control on first access.
            _ruleDialog = null; 


            // Both resets run last, so the selection flags start false and all four data and
            // description strings start empty, which makes ConditionHasData and ExceptionHasData
            // false on a new instance.
            this.ResetConditionSelection(); 
            this.ResetExceptionSelection(); 
            
        }
        
        #endregion 
            
        #region Rule Validation 

        /// <summary>
        /// Only user-defined and mark rules accept this condition; every other RuleTypeEnum value
        /// returns false.
        /// </summary>
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            return ((type == RuleTypeEnum.UserDefined) ||
                 (type == RuleTypeEnum.Mark));
        }

        #endregion
        
        #region Public methods and properties. 
        
        public System.Windows.Forms.UserControl RuleDialog
        {
            get
            {
                // Built once and cached, so the condition and exception paths share one
                // ucCondHeaderNameValue. Each update method must call SetData before GetData, or
                // it would read back the grid left by the other path.
                if(_ruleDialog == null)
                    _ruleDialog = new ucCondHeaderNameValue(this);
                return _ruleDialog;
            }
        }

        public bool LicenseIsValid 
        {
            get
            { 
                return _LicenseIsValid ; 
            }
        }

        public int OrderId 
        {
            get 
            { 
                return _orderId; 
            }
        }

        public string Category 
        { 
            get 
            { 
                return _category; 
            } 
        }
        
        public RuleConditionEnum ConditionConstant 
        {
            get 
            { 
                return _conditionConstant;
            }
        }

        public RuleConditionEnum ExceptionConstant 
        {
            get 
            { 
                return _exceptionConstant;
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

        /// <summary>
        /// Setting the flag neither clears nor checks the data; ResetConditionSelection resets the
        /// flag and the strings together.
        /// </summary>
        public bool ConditionSelected 
        {
            get 
            { 
                return _conditionSelected; 
            }
            set
            {
                _conditionSelected = value;
            }
        }

        public bool ExceptionSelected 
        {
            get 
            { 
                return _exceptionSelected; 
            }
            set
            {
                _exceptionSelected = value;
            }
        }

        /// <summary>
        /// False for both null and empty data, so setting ConditionData to null is treated the same
        /// as after a reset.
        /// </summary>
        public bool ConditionHasData 
        {
            get
            {
                return !string.IsNullOrEmpty(_conditionData); 
            }
        }

        public bool ExceptionHasData 
        {
            get
            {
                return !string.IsNullOrEmpty(this._exceptionData); 
            }
        }


        /// <summary>
        /// Holds NAME:VALUE pairs joined by pipes when it comes from the dialog. The setter stores
        /// any string unchecked; for example, A:1||B becomes A:1 after
        /// UpdateConditionDataDescription, because the dialog drops pieces with no colon.
        /// </summary>
        public string ConditionData 
        { 
            get 
            {
                return _conditionData; 
            } 
            set
            {
                _conditionData = value; 
            }

        }

        public string ConditionDataDescription 
        { 
            get 
            {
                return _conditionDataDescription; 
            } 
            set
            {
                _conditionDataDescription = value; 
            }
        }

        public string ExceptionData 
        { 
            get 
            {
                return _exceptionData; 
            } 
            set
            {
                _exceptionData = value; 
            }
        }

        public string ExceptionDataDescription 
        { 
            get 
            {
                return _exceptionDataDescription; 
            } 
            set
            {
                _exceptionDataDescription = value; 
            }
        }

        public string UnselectedDescription 
        { 
            get {return _unselectedDescription;} 
        }

        public string SelectedDescription 
        { 
            get {return _selectedDescription;} 
        }

        public bool NeedData 
        { 
            get {return _needData;} 
        }
        
        public bool ArchivingCondition 
        { 
            get {return _archivingCondition;} 
        }
        
        /// <summary>
        /// Used by the constructor and open to callers that deselect the condition; the exception
        /// side has its own reset, so clearing one leaves the other untouched.
        /// </summary>
        public void ResetConditionSelection() 
        {
            _conditionSelected = false;
            _conditionData = ""; 
            _conditionDataDescription = "";  
    
        }
        
        public void ResetExceptionSelection() 
        {
            _exceptionSelected = false;
            _exceptionData = "";
            _exceptionDataDescription = "";  
        }

        // We have to keep the condition data and the description in sync. 
        public void UpdateConditionDataDescription()
        {
            ((ucBaseRuleDialog)this.RuleDialog).SetData(_component, _conditionData);
            ((ucBaseRuleDialog)this.RuleDialog).GetData(out _conditionData, out _conditionDataDescription); 
        }

        // We have to keep the condition data and the description in sync. 
        public void UpdateExceptionDataDescription()
        {
            ((ucBaseRuleDialog)this.RuleDialog).SetData(_component, _exceptionData);
            ((ucBaseRuleDialog)this.RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription); 
        }

        #endregion
    }
}
