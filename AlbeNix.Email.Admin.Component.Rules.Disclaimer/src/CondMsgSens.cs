/*
 * Describes the message-sensitivity rule condition to the rules editor: fixed metadata, a license
 * check, and separate data and description strings for the condition and for its exception. The
 * constructor fills the metadata from localized resources and clears both selections, so a new
 * instance starts unselected with empty data. The editing control is created on first access to
 * RuleDialog and is then reused for both the condition and the exception. The two
 * Update...DataDescription methods pass the stored letter code through that control, which
 * rewrites both the code and its readable description.
 */
using System;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Holds the state of one condition instance. The selection flags and data strings can be
	/// changed through the ICondition setters, while the metadata fields are set only in the
	/// constructor.
	/// </summary>
	public class CondMsgSens : ICondition
	{
        #region class data
            private IAlbeNixEmailComponent _component;
            /// <summary>
            /// Computed once from the installed license during construction and never recomputed
            /// afterwards.
            /// </summary>
            private bool _LicenseIsValid;
            private int _orderId;
            private string _category;
            private RuleConditionEnum _conditionConstant;
            private RuleConditionEnum _exceptionConstant;
            private string _name;
            private string _description;
            private bool _conditionSelected;
            private bool _exceptionSelected;
            /// <summary>
            /// Letter code of the chosen sensitivities in the form GetData of ucCondMsgSens
            /// produces, e.g. "PC" for personal and confidential; it is an empty string when
            /// nothing is chosen.
            /// </summary>
            private string _conditionData;			
            private string _conditionDataDescription;			
            private string _exceptionData;
            private string _exceptionDataDescription;
            private string _unselectedDescription;
            private string _selectedDescription;
            private bool _needData;
            private bool _archivingCondition;
            /// <summary>
            /// Created on the first read of RuleDialog and shared by condition editing and
            /// exception editing.
            /// </summary>
            private UserControl _ruleDialog;
        #endregion

        #region constructor
            public CondMsgSens(IAlbeNixEmailComponent component)
		    {            
			    _component = component;                        
			    // True only for the seven license application types listed here; every other value
			    // leaves the condition unlicensed.
			    _LicenseIsValid = (component.Installation.License.Application==LicenseApplicationTypeEnum.AntiVirus            || 
			                       component.Installation.License.Application==LicenseApplicationTypeEnum.AntiVirusAndSpam      ||
			                       component.Installation.License.Application==LicenseApplicationTypeEnum.AntiVirusAndArchiving ||
			                       component.Installation.License.Application==LicenseApplicationTypeEnum.Full                   ||
			                       component.Installation.License.Application==LicenseApplicationTypeEnum.AntiVirusFullEdition   ||
        			               component.Installation.License.Application==LicenseApplicationTypeEnum.AntiVirusSpamFullEdition ||
			                       component.Installation.License.Application==LicenseApplicationTypeEnum.AntiVirusArchivingFullEdition);


			    //--------------------------------------------------------------------------------
			    _orderId = 14;
			    _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
			    _conditionConstant = RuleConditionEnum.MessageSensitivity;
			    _exceptionConstant = RuleConditionEnum.ExceptionMessageSensitivity;
			    _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSENSITIVITY_NAME");
			    _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSENSITIVITY_DESC");
			    _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSENSITIVITY_UNSELECTED_DESC");
			    _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGISOFSENSITIVITY_SELECTED_DESC");
			    _needData = true;
			    // Both values are fixed: NeedData and ArchivingCondition always report true for
			    // this condition.
			    _archivingCondition = true;

                _ruleDialog = null;
			    //--------------------------------------------------------------------------------

			    this.ResetConditionSelection();
			    this.ResetExceptionSelection();
		    }
        #endregion

        #region ICondition members
        public bool  RuleTypeIsValid(RuleTypeEnum type)
        {
            // Only routing rules and disclaimer rules accept this condition; every other rule type
            // returns false.
            return (type==RuleTypeEnum.RoutingRule ||
                    type==RuleTypeEnum.DisclaimerRule);
        }
        public UserControl RuleDialog
        {
            get
            {
                // The control exists only after the first read. The Update methods reach it
                // through this getter, so they never see null.
                if(_ruleDialog==null)
                {
                    _ruleDialog = new ucCondMsgSens(this);
                }
                return(_ruleDialog);
            }
        }
		public bool LicenseIsValid
		{			
			get
			{
				return(_LicenseIsValid);
			}
		}
	    public int OrderId
        {
            get
            {
                return(_orderId);
            }
        }
        public string Category
        {
            get
            {
                return(_category);
            }
        }
        public RuleConditionEnum ConditionConstant
        {
            get
            {
                return(_conditionConstant);
            }
        }
        public RuleConditionEnum ExceptionConstant
        {
            get
            {
                return(_exceptionConstant);
            }
        }
        public string Name
        {
            get
            {
                return(_name);
            }
        }
        public string Description
        {
            get
            {
                return(_description);
            }
        }
		public bool ConditionSelected
		{
			set
			{
				_conditionSelected = value;
			}
			get
			{
				return(_conditionSelected);
			}
		}
		public bool ExceptionSelected
		{
			set
			{
				_exceptionSelected =value;
			}
			get
			{
				return(_exceptionSelected);
			}
		}
        public bool ConditionHasData
        {
            get
            {
                // Null and empty both count as no data.
                return(!String.IsNullOrEmpty(_conditionData));
            }
        }
        public bool ExceptionHasData
        {
            get
            {
                return(!String.IsNullOrEmpty(_exceptionData));
            }
        }
		public string ConditionData
		{
			get 
			{
				return(_conditionData); 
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
				return(_conditionDataDescription); 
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
				return(_exceptionData); 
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
				return(_exceptionDataDescription); 
			}
			set
			{
				_exceptionDataDescription = value;
			}
		}
		public string UnselectedDescription
		{
			get 
			{
				return(_unselectedDescription); 
			}
		}
		public string SelectedDescription
		{
			get 
			{
				return(_selectedDescription); 
			}
		}
		public bool NeedData
		{
			get 
			{
				return(_needData); 
			}
		}
		public bool ArchivingCondition
		{
			get 
			{
				return(_archivingCondition); 
			}
		}
		//--------------------------------------------------------------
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
        /// <summary>
        /// Normalizes the condition data by loading it into the shared dialog and reading it back.
        /// A stored "CN" checks the Normal and Confidential boxes, and GetData then returns "NC"
        /// with a description built from the two box captions, e.g. "normal,confidential". Because
        /// the dialog is shared, this replaces any check state left over from editing the
        /// exception.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            ((ucBaseRuleDialog)this.RuleDialog).SetData(_component, _conditionData);
            ((ucBaseRuleDialog)this.RuleDialog).GetData(out _conditionData, out _conditionDataDescription);     
        }
        /// <summary>
        /// Runs the same round trip for the exception data. It also overwrites the dialog's check
        /// state, so the last Update call decides what the dialog shows.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            ((ucBaseRuleDialog)this.RuleDialog).SetData(_component, _exceptionData);
            ((ucBaseRuleDialog)this.RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);     
        }
        #endregion
    }
}
