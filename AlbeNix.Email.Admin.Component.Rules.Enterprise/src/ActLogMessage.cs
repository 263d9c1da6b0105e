/*
 * Holds one rule's settings for the log-message secondary action. Fixed metadata (order 51,
 * category, name and descriptions from resources, license flag) is set once in the constructor.
 * Per-rule state (selection, encoded data string, data description, current order) is cleared by
 * ResetSelection. Editing goes through the ucActLogMessage control that RuleDialog creates on
 * first use. UpdateDataDescription sends _data through that control and reads it back, so _data
 * and _dataDescription end up in the control's encoding.
 */
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public  class ActLogMessage : IAction
    {
        #region Variables
        /// <summary>
        /// Worked out once in the constructor. It is true only when the installation license's
        /// application is one of the four PP types listed there, and later license changes are not
        /// seen.
        /// </summary>
        private bool                     _LicenseIsValid;

        /// <summary>
        /// Keeps the constructor's order 51 so that ResetSelection can restore _orderId after the
        /// OrderId setter has changed it.
        /// </summary>
        private int                      _defOrderId;
        private int                      _orderId;                    
        private string                   _category;
        private RuleSecondaryActionEnum  _constant;        
        private string                   _name;
        private string                   _description;

        private bool                     _selected;
        /// <summary>
        /// Encoded settings in the pipe-separated form written by ucActLogMessage.GetData, for
        /// example "PD:\Logs|C". ResetSelection sets it to "", but the Data setter also accepts
        /// null.
        /// </summary>
        private string                   _data;
        private string                   _dataDescription;

        private string                   _unselectedDescription;
        private string                   _selectedDescription;

        private bool                     _needData;

        /// <summary>
        /// Stays null until RuleDialog is first read, and that instance is then reused for the life
        /// of this action.
        /// </summary>
        private UserControl              _ruleDialog;

        private IAlbeNixEmailComponent _component;
        #endregion

        #region Constructor
        public ActLogMessage( IAlbeNixEmailComponent component)
        {
            _component              = component;

            _LicenseIsValid         = ( component.Installation.License.Application == LicenseApplicationTypeEnum.PPGlobal || 
                                        component.Installation.License.Application == LicenseApplicationTypeEnum.PPHosted ||
                                        component.Installation.License.Application == LicenseApplicationTypeEnum.PPRegional ||
                                        component.Installation.License.Application == LicenseApplicationTypeEnum.PPLocal
                                        );
            _orderId                = 51;
            // Must follow the _orderId assignment because it copies that value.
            _defOrderId             = _orderId;
            _category               = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_DUPLICATION");
            _constant               = RuleSecondaryActionEnum.LogMessage;
            _name                   = ResourceUtils.GetString("PP4_RULES_ACTIONS_LOGMESSAGE_NAME");
            _description            = ResourceUtils.GetString("PP4_RULES_ACTIONS_LOGMESSAGE_DESC");

            _unselectedDescription  = ResourceUtils.GetString("PP4_RULES_ACTIONS_LOGMESSAGE_UNSELECTED_DESC");
            _selectedDescription    = ResourceUtils.GetString("PP4_RULES_ACTIONS_LOGMESSAGE_SELECTED_DESC");

            _needData               = true;
            _ruleDialog             = null;

            // Runs last because it copies _defOrderId back into _orderId. Called before
            // _defOrderId was set, it would reset the order to 0.
            ResetSelection();
        }
        #endregion

        #region IAction
        public bool RuleTypeIsValid( RuleTypeEnum type)
        {
            // This action is offered only for Content, Attachment and Decrypter rules. Any other
            // rule type returns false.
            return ( type == RuleTypeEnum.Content || type == RuleTypeEnum.Attachment || type == RuleTypeEnum.Decrypter );
        }

        public UserControl RuleDialog
        {
            get
            {
                // The first read builds the editor and passes this action in. Later reads return
                // the same control, so its field values persist between edits.
                if ( _ruleDialog == null)
                    _ruleDialog = new ucActLogMessage( this);

                return _ruleDialog;
            }
        }

        public int OrderId
        {
            get
            {
                return _orderId;
            }

            set
            {
                _orderId = value;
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
            get
            {
                return _selected;
            }

            set
            {
                _selected = value;
            }
        }

        public bool HasData
        {
            get
            {
                // Both null and "" count as no data. A string of spaces counts as data.
                return ( _data != null && _data != "" );
            }
        }

        public string Data
        {
            get
            {
                return _data;
            }

            set
            {
                _data = value;
            }
        }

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

        public void ResetSelection()
        {
            _selected       = false;
            _data           = "";
            _dataDescription= "";
            _orderId        = _defOrderId;
        }

        /// <summary>
        /// Passes _data to the dialog's SetData, which clears the fields, parses the tokens and
        /// needs _component for its local-computer check. GetData then re-encodes the fields. For
        /// example, "PD:\Logs" comes back as "PD:\Logs|X" with description "D:\Logs", because
        /// SetData selects combo index 0 by default.
        /// </summary>
        public void UpdateDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData( _component, _data);
            (RuleDialog as ucBaseRuleDialog).GetData( out _data, out _dataDescription);
        }
        #endregion
    }
}
