/*
 * Describes the run-application secondary action for mail rules: fixed metadata loaded from
 * resources, a license check, the user's selection, and a pipe-delimited data string. The editor
 * is a ucActRunApplication, created on first access of RuleDialog and reused after that.
 * UpdateDataDescription passes the stored data to that dialog and reads back a rebuilt data string
 * plus its description, so the two objects share the action's state through SetData and GetData.
 * ResetSelection returns the mutable state to its defaults, and the constructor also runs it.
 */
using System;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Editor;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Action that runs an application.
    /// </summary>
    public class ActRunApplication : IAction
    {
        private IAlbeNixEmailComponent _component;

        // License infos
        private bool _LicenseIsValid;

        //Base Properties
        private int _defOrderId, _orderId;
        private string _category;
        private RuleSecondaryActionEnum _constant;

        //dialog magment
        private string _name;
        private string _description;
        private bool _selected;
        private string _data;
        private string _dataDescription;
        private string _unselectedDescription;
        private string _selectedDescription;
        private bool _needData;
        private UserControl _ruleDialog;

        public ActRunApplication(IAlbeNixEmailComponent component)
        {
            _component = component;

            // True only when the installation's license application is one of the four enterprise
            // email variants listed. It is computed once here, so LicenseIsValid keeps this value
            // for the life of the object.
            _LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEmail || // AlbeNix Enterprise Email
                              component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEmailArchiveServer || // AlbeNix Enterprise Email + Archive Server
                              component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEmailArchiveBusiness || // AlbeNix Enterprise Email + Archive Business
                              component.Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEmailAdminPack;     // AlbeNix Enterprise Email + Admin Pack

            // 50 is both the starting order and the default. ResetSelection copies _defOrderId
            // back into _orderId, so any OrderId a caller has set is replaced on reset.
            _orderId = 50;
            _defOrderId = _orderId;
            _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_OTHER");
            _constant = RuleSecondaryActionEnum.RunApplication;
            _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_RUNAPPLICATION_NAME");
            _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_RUNAPPLICATION_DESC");
            _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_RUNAPPLICATION_UNSELECTED_DESC");
            _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_RUNAPPLICATION_SELECTED_DESC");
            _needData = true;
            _ruleDialog = null;

            // Sets _data and _dataDescription to empty strings and _selected to false, so a new
            // action starts unselected with no data.
            ResetSelection();
        }

        #region IActionImplementation
        public bool RuleTypeIsValid(RuleTypeEnum type)
        {
            // Accepts inbound, outbound and internal rules; any other rule type rejects this
            // action.
            return type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound || type == RuleTypeEnum.Internal;
        }

        public UserControl RuleDialog
        {
            get
            {
                // Created on first read and cached, so every later call, including
                // UpdateDataDescription, works on the same control and its current field values.
                if (_ruleDialog == null)
                    _ruleDialog = new ucActRunApplication(this);

                return _ruleDialog;
            }
        }

        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        public int DefaultOrderId
        {
            get { return _defOrderId; }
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
            get { return _category; }
        }
        public RuleSecondaryActionEnum Constant
        {
            get { return _constant; }
        }

        public string Name
        {
            get { return _name; }
        }
        public string Description
        {
            get { return _description; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public bool HasData
        {
            get
            {
                // After ResetSelection _data is "", so this stays false until a data string is
                // assigned.
                return !String.IsNullOrEmpty(_data);
            }
        }
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public string DataDescription
        {
            get { return _dataDescription; }
            set { _dataDescription = value; }
        }

        public string UnselectedDescription
        {
            get { return _unselectedDescription; }
        }

        public string SelectedDescription
        {
            get { return _selectedDescription; }
        }


        public bool NeedData
        {
            get { return _needData; }
        }


        public void ResetSelection()
        {
            _selected = false;
            _data = "";
            _dataDescription = "";
            _orderId = _defOrderId;
        }

        /// <summary>
        /// Round-trips _data through the dialog: SetData parses it into the controls, then GetData
        /// rebuilds both fields from them. For example, _data "Anotify.exe|P3" gives the
        /// description "notify.exe"; if template 3 is not found, the rebuilt data is just
        /// "Anotify.exe". The call creates the dialog through RuleDialog if it does not exist yet.
        /// </summary>
        public void UpdateDataDescription()
        {
            (RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
            (RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
        }
        #endregion
    }
}
