/*
 * Holds one rule condition: fixed metadata, a license flag, and two independent slots, one for use
 * as a condition and one for use as an exception. The constructor computes the license flag once,
 * loads the text metadata from resource strings, then clears both slots. Each slot keeps a
 * selected flag, a data string and a description, and reports having data only when the data
 * string is non-empty. One editing control is built on the first read of RuleDialog and shared by
 * both slots. The two Update methods push a slot's data into that control and read back the data
 * and description it returns.
 */
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class CondBodyInFilter : ICondition
    {

        #region CondBodyInFilter Members

        public CondBodyInFilter(IAlbeNixEmailComponent component)
        {
            this._component = component;
            // Evaluated once here, so LicenseIsValid keeps this result for the life of the object.
            // Eight application types are accepted, and any other type makes the flag false.
            _LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.FULL ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.POSTING ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.PICKUP ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.INTERNAL ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.APPROVAL_ONLY ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.PP_MAILBOX ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.DISCONNECTEDARCHIVE ||
                              component.Installation.License.Application == LicenseApplicationTypeEnum.DISCONNECTED;

            // Stored only to be returned by OrderId, and used nowhere else in this class.
            _orderId = 29;
            _category = ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_BODY");
            _conditionConstant = RuleConditionEnum.CONDITION_BODYINFILTER;
            _exceptionConstant = RuleConditionEnum.EXCEPTION_BODYINFILTER;
            _name = ResourceUtils.GetString("PP4_RULES_CONDITIONS_BODYWORDPHRASE_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_BODYWORDPHRASE_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_BODYWORDPHRASE_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_CONDITIONS_BODYWORDPHRASE_SELECTED_DESC");

            _needData = true;
            // NeedData and ArchivingCondition are set only here and have no setters, so both stay
            // true.
            _archivingCondition = true;

            // Left null so that RuleDialog builds the control on its first read rather than during
            // construction.
            _ruleDialog = null;

            // Clearing both slots leaves the data strings as empty strings, not null, so both
            // HasData properties start out false.
            ResetConditionSelection();
            ResetExceptionSelection();
        }

        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Only these four rule types are accepted. Any other value returns false.
            return type == RuleTypeEnum.INFILTER || type == RuleTypeEnum.OUTFILTER ||
                    type == RuleTypeEnum.ALWAYSDELIVER || type == RuleTypeEnum.DURINGOFFICE;
        }

        #endregion

        #region ICondition Members

        public UserControl RuleDialog
        {
            get
            {
                // The control is cached, so the condition slot and the exception slot edit through
                // the same instance, one after the other.
                if (_ruleDialog == null)
                {
                    _ruleDialog = new ucCondBodyInFilter(this);
                }

                return _ruleDialog;
            }
        }

        public bool LicenseIsValid
        {
            get { return _LicenseIsValid; }
        }

        public int OrderId
        {
            get { return _orderId; }
        }

        public string Category
        {
            get { return _category; }
        }

        public RuleConditionEnum ConditionConstant
        {
            get { return _conditionConstant; }
        }
        public RuleConditionEnum ExceptionConstant
        {
            get { return _exceptionConstant; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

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

        public bool ConditionHasData
        {
            get
            {
                // IsNullOrEmpty treats both a null assigned through the setter and the empty
                // string set by a reset as having no data.
                return !string.IsNullOrEmpty(_conditionData);
            }
        }

        public bool ExceptionHasData
        {
            get
            {
                return !string.IsNullOrEmpty(_exceptionData);
            }
        }

        public string ConditionData
        {
            get
            {
                return _conditionData; 
            }
            set
            {
                // The value is stored unchecked, and the description is not refreshed. Call
                // UpdateConditionDataDescription to bring the two back in line.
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

        public bool ArchivingCondition
        {
            get
            {
                return _archivingCondition;
            }
        }

        /// <summary>
        /// Clears the flag, the data and the description together. Afterwards ConditionHasData is
        /// false until new data is set.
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

        /// <summary>
        /// Order matters here. SetData loads the stored data into the shared control, then GetData
        /// overwrites both _conditionData and _conditionDataDescription with what the control gives
        /// back. The cast needs the control to derive from ucBaseRuleDialog, or it throws
        /// InvalidCastException.
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            ((ucBaseRuleDialog)RuleDialog).SetData(_component, _conditionData);
            ((ucBaseRuleDialog)RuleDialog).GetData(out _conditionData, out _conditionDataDescription);
        }

        /// <summary>
        /// Works like the condition version but on the exception fields. Because the control is
        /// shared, each call reloads it with this slot's data before reading it back.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            ((ucBaseRuleDialog)RuleDialog).SetData(_component, _exceptionData);
            ((ucBaseRuleDialog)RuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
        }

        #endregion

        #region Local veriables

        /// <summary>
        /// Kept so it can be passed to the dialog's SetData in both Update methods.
        /// </summary>
        private IAlbeNixEmailComponent _component;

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
        /// Set to "" by ResetConditionSelection and replaced by GetData in
        /// UpdateConditionDataDescription.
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
        /// Declared as UserControl, so the Update methods cast it to ucBaseRuleDialog before
        /// calling SetData and GetData.
        /// </summary>
        private UserControl _ruleDialog;

        #endregion


    }
}
