/*
 * Describes a general rule condition with two sides: the condition MessageIsSCL and its exception
 * MessageIsNotSCL. Each side keeps its own selected flag, data string and description, but both
 * are edited in one lazily created ucCondMsgSCL control. The constructor loads the localized texts
 * and the license check, then resets both sides so their data starts as empty strings.
 * UpdateConditionDataDescription and UpdateExceptionDataDescription each load their side's data
 * into the shared control with SetData and read the rebuilt data and description back with
 * GetData. The condition applies only to inbound rules and is licensed only for Admin or Platform
 * installations.
 */
using System;
using System.Text;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class CondMsgSCL : Data.Common.ICondition
    {
        #region Class data
        private Admin.Common.IAlbeNixEmailComponent _component;
        /// <summary>
        /// Fixed at construction from the installation license; a license change later on does not
        /// update it.
        /// </summary>
        private bool _LicenseIsValid;
        /// <summary>
        /// Fixed at 62. Unlike the action class, there is no setter and no separate default,
        /// because nothing here can change it.
        /// </summary>
        private int _orderId;
        private string _category;
        /// <summary>
        /// Used when the condition side is selected.
        /// </summary>
        private Data.Common.RuleConditionEnum _conditionConstant;
        /// <summary>
        /// Used when the exception side is selected; it is the negated form of _conditionConstant.
        /// </summary>
        private Data.Common.RuleConditionEnum _exceptionConstant;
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
        private bool _needData;
        /// <summary>
        /// Always true for this class and exposed read-only through ArchivingCondition.
        /// </summary>
        private bool _archivingCondition;
        /// <summary>
        /// A single instance is shared by the condition and exception sides, so its contents
        /// reflect whichever side last called SetData.
        /// </summary>
        private System.Windows.Forms.UserControl _ruleDialog;
        #endregion

        #region Construction and Finalization
        public CondMsgSCL(Admin.Common.IAlbeNixEmailComponent component)
        {
            this._component = component;
            // Only Admin and Platform licenses qualify, which is narrower than the license set
            // used by the network-message action.
            this._LicenseIsValid = component.Installation.License.Application == Data.Common.LicenseApplicationTypeEnum.Admin || component.Installation.License.Application == Data.Common.LicenseApplicationTypeEnum.Platform;
            this._orderId = 62;
            this._category = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_GENERAL");
            this._conditionConstant = Data.Common.RuleConditionEnum.MessageIsSCL;
            this._exceptionConstant = Data.Common.RuleConditionEnum.MessageIsNotSCL;
            this._name = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_NAME");
            this._description = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_DESC");
            this._unselectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_UNSELECTED_DESC");
            this._selectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_MSGSCL_SELECTED_DESC");
            this._needData = true;
            this._archivingCondition = true;
            this._ruleDialog = null;
            // Both sides are reset so that neither data field is null before first use.
            this.ResetConditionSelection();
            this.ResetExceptionSelection();
        }
        #endregion

        #region ICondition Members
        public bool RuleTypeIsValid(Data.Common.RuleTypeEnum type)
        {
            // Inbound rules only; Outbound and Reporting return false.
            return type == Data.Common.RuleTypeEnum.Inbound;
        }

        public System.Windows.Forms.UserControl RuleDialog
        {
            get
            {
                // Built once on first access, then returned unchanged to both the condition and
                // the exception update methods.
                if (this._ruleDialog == null)
                {
                    this._ruleDialog = new ucCondMsgSCL(this);
                }
                return this._ruleDialog;
            }
        }

        public bool LicenseIsValid
        {
            get { return this._LicenseIsValid; }
        }

        public int OrderId
        {
            get { return this._orderId; }
        }

        public string Category
        {
            get { return this._category; }
        }

        public Data.Common.RuleConditionEnum ConditionConstant
        {
            get { return this._conditionConstant; }
        }

        public Data.Common.RuleConditionEnum ExceptionConstant
        {
            get { return this._exceptionConstant; }
        }

        public string Name
        {
            get { return this._name; }
        }

        public string Description
        {
            get { return this._description; }
        }

        public bool ConditionSelected
        {
            get { return this._conditionSelected; }
            set { this._conditionSelected = value; }
        }

        public bool ExceptionSelected
        {
            get { return this._exceptionSelected; }
            set { this._exceptionSelected = value; }
        }

        /// <summary>
        /// An empty string, as left by ResetConditionSelection, means no data.
        /// </summary>
        public bool ConditionHasData
        {
            get { return !String.IsNullOrEmpty(this._conditionData); }
        }

        /// <summary>
        /// An empty string, as left by ResetExceptionSelection, means no data.
        /// </summary>
        public bool ExceptionHasData
        {
            get { return !String.IsNullOrEmpty(this._exceptionData); }
        }

        public string ConditionData
        {
            get { return this._conditionData; }
            set { this._conditionData = value; }
        }

        public string ConditionDataDescription
        {
            get { return this._conditionDataDescription; }
            set { this._conditionDataDescription = value; }
        }

        public string ExceptionData
        {
            get { return this._exceptionData; }
            set { this._exceptionData = value; }
        }

        public string ExceptionDataDescription
        {
            get { return this._exceptionDataDescription; }
            set { this._exceptionDataDescription = value; }
        }

        public string UnselectedDescription
        {
            get { return this._unselectedDescription; }
        }

        public string SelectedDescription
        {
            get { return this._selectedDescription; }
        }

        public bool NeedData
        {
            get { return this._needData; }
        }

        public bool ArchivingCondition
        {
            get { return this._archivingCondition; }
        }

        /// <summary>
        /// Clears only the condition side; the exception's selection and data are left alone.
        /// </summary>
        public void ResetConditionSelection()
        {
            this._conditionSelected = false;
            this._conditionData = "";
            this._conditionDataDescription = "";
        }

        /// <summary>
        /// Clears only the exception side; the condition's selection and data are left alone.
        /// </summary>
        public void ResetExceptionSelection()
        {
            this._exceptionSelected = false;
            this._exceptionData = "";
            this._exceptionDataDescription = "";
        }

        /// <summary>
        /// SetData runs first so the shared dialog holds the condition data, not leftovers from the
        /// exception side. GetData then replaces both the data and its description with the
        /// dialog's re-encoded form.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            (this.RuleDialog as Admin.Common.ucBaseRuleDialog).SetData(this._component, this._conditionData);
            (this.RuleDialog as Admin.Common.ucBaseRuleDialog).GetData(out this._conditionData, out this._conditionDataDescription);
        }

        /// <summary>
        /// Mirrors UpdateConditionDataDescription for the exception fields. Because the dialog is
        /// shared, it must reload _exceptionData before reading back.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            (this.RuleDialog as Admin.Common.ucBaseRuleDialog).SetData(this._component, this._exceptionData);
            (this.RuleDialog as Admin.Common.ucBaseRuleDialog).GetData(out this._exceptionData, out this._exceptionDataDescription);
        }
        #endregion
    }
}
