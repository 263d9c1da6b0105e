/*
 * Adapts a stored admin folder and the signatures component into one object that the admin tree
 * and its dialogs use. Identity, name, description and audit data are read from or written to the
 * wrapped IAdminFolder, while the installation, wizard defaults and minimum form sizes come from
 * the component. Permissions are fetched on first read and cached; FolderProperties clears that
 * cache before and after its dialog. The NewItemWizard overloads fill in defaults, then find an
 * owner form from the tree node before showing a modal wizard.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    /// <summary>
    /// The record flags from ITableRecord are kept only in this object and are not passed on to the
    /// wrapped folder.
    /// </summary>
    public class AlbeNixSignaturesFolder : IAlbeNixSignaturesFolder, IAdminFolder, ITableRecord
    {
        private IAlbeNixSignaturesComponent _component;
        private IAdminFolder _adminFolder;
        /// <summary>
        /// May be null; NewItemWizard then shows the wizard without an owner, centred on the
        /// primary screen.
        /// </summary>
        private Node _parentNode;
        /// <summary>
        /// Null means not yet loaded, so the next Permissions read queries the table again.
        /// </summary>
        private ISimpleAdminPermission _permissions;
        bool _newRecord;
        bool _changedRecord;
        bool _deleteRecord;

        public AlbeNixSignaturesFolder(IAlbeNixSignaturesComponent component, IAdminFolder adminFolder, Node parentNode)
        {
            _component = component;
            _adminFolder = adminFolder;
            _parentNode = parentNode;
            // Starting at null makes the first Permissions read run the query.
            _permissions = null;
        }

        public IAlbeNixSignaturesComponent Component
        {
            get
            {
                return _component;
            }
        }

        public Node ParentNode
        {
            get
            {
                return _parentNode;
            }
        }

        #region IAlbeNixSignaturesFolder Members

        public QuariTo.Data.Common.IInstallation Installation
        {
            get 
            {
                return _component.Installation;
            }
        }
        #endregion

        #region IAdminFolder Members

        public int Id
        {
            get
            {
                return _adminFolder.Id;
            }
        }

        public IAdminFolder Parent
        {
            get 
            {
                return _adminFolder.Parent;
            }
        }

        public string ComponentName
        {
            get 
            {
                return _adminFolder.ComponentName;
            }
        }

        public string Name
        {
            get 
            {
                return _adminFolder.Name;
            }
            set 
            {
                _adminFolder.Name = value;
            }
        }
        
        public string Description
        {
            get 
            {
                return _adminFolder.Description;
            }
            set 
            {
                _adminFolder.Description = value;
            }
        }

        public bool CreateSubFolder
        {
            get 
            {
                return _adminFolder.CreateSubFolder;
            }
        }

        public IUserModification Created
        {
            get 
            {
                return _adminFolder.Created;
            }
        }

        public IUserModification LastModified
        {
            get 
            {
                return _adminFolder.LastModified;
            }
        }

        public ISimpleAdminPermission Permissions
        {
            get 
            {
                // Lazy load: the first read queries the permission table for this folder and the
                // current admin user; later reads return the cached object. The installation must
                // be an IAlbeNixSignaturesInstallation, or the casts yield null and the call
                // throws.
                if (_permissions == null)
                {
                    // The table object is created for this one query and disposed as soon as the
                    // result is stored.
                    using (TableAdminPermission tp = new TableAdminPermission(
                        Installation,
                        (Installation as IAlbeNixSignaturesInstallation).AlbeNixComputer.Pipes.Configuration
                        )
                    )
                    {
                        // The folder id comes from the wrapped folder and the user id from the
                        // installation's current user.
                        _permissions = tp.GetAdminPermissionsByFolderIDAndAdminUserId(Id, (Installation as IAlbeNixSignaturesInstallation).User.Id, AdminPermissionOptionsEnum.ALL);
                    }
                }

                return _permissions;
            }
        }

        /// <summary>
        /// Returns the new folder only when the dialog closes with OK; any other result gives null.
        /// The dialog is disposed either way.
        /// </summary>
        public IAlbeNixSignaturesFolder CreateNewFolderDialog(Form parent, bool focusOnNode)
        {
            using (frmNewFolder frmDialog = new frmNewFolder(this, focusOnNode))
            {
                if (frmDialog.ShowDialog(parent) == DialogResult.OK)
                {
                    return frmDialog.NewFolder;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the component's first wizard step, asked for with false, and always shows the
        /// Cancel button.
        /// </summary>
        public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ResetConditionsAndActions)
        {
            return NewItemWizard(WizardCaption, TitleDataDescriptionCaption, _component.FirstWizardStep(false), Preset, true, ResetConditionsAndActions);
        }

        /// <summary>
        /// Same first step as above, but the caller decides whether Cancel is shown.
        /// </summary>
        public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ShowCancel, bool ResetConditionsAndActions)
        {
            return NewItemWizard(WizardCaption, TitleDataDescriptionCaption, _component.FirstWizardStep(false), Preset, ShowCancel, ResetConditionsAndActions);
        }

        /// <summary>
        /// Takes a caller-supplied first step and always shows Cancel.
        /// </summary>
        public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ResetConditionsAndActions)
        {
            return NewItemWizard(WizardCaption, TitleDataDescriptionCaption, firstStep, Preset, true, ResetConditionsAndActions);
        }

        public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions)
        {
            // The owner is the form that holds the tree control of the parent node. If that
            // control is on no form, FindForm gives null and the no-owner branch below is taken.
            if (ParentNode != null)
            {
                return NewItemWizard(ParentNode.ParentSmartControl.FindForm(),
                    WizardCaption,
                    TitleDataDescriptionCaption,
                    firstStep,
                    Preset,
                    ShowCancel,
                    ResetConditionsAndActions);
            }
            else
            {
                return NewItemWizard(null,
                    WizardCaption,
                    TitleDataDescriptionCaption,
                    firstStep,
                    Preset,
                    ShowCancel,
                    ResetConditionsAndActions);
            }
        }

        public bool NewItemWizard(Form ParentForm, string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions)
        {
            // Any exception while building or showing the wizard is shown in an exception dialog,
            // and the method then returns false.
            try
            {
                if (ParentForm != null)
                {
                    ParentForm.Cursor = Cursors.WaitCursor;
                }

                // Processes pending messages so the wait cursor appears before the wizard's
                // constructor runs.
                Application.DoEvents();

                using (frmWizard wForm = new frmWizard(WizardCaption, TitleDataDescriptionCaption, firstStep, this, Component.MinWizardSize, Preset, ShowCancel))
                {
                    // The cursor is reset after the wizard is built but before it is shown, so the
                    // modal wizard does not open under a wait cursor.
                    if (ParentForm != null)
                    {
                        ParentForm.Cursor = Cursors.Default;
                    }

                    if (ParentForm != null)
                    {
                        return wForm.ShowDialog(ParentForm) == DialogResult.OK;
                    }
                    else
                    {
                        wForm.StartPosition = FormStartPosition.Manual;
                        wForm.ShowInTaskbar = true;
                        // Centres with integer division, for example a 1920-pixel screen and a
                        // 600-pixel form give 960 - 300 = 660.
                        wForm.Left = Screen.PrimaryScreen.Bounds.Width / 2 - wForm.Width / 2;
                        wForm.Top = Screen.PrimaryScreen.Bounds.Height / 2 - wForm.Height / 2;
                        return wForm.ShowDialog() == DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frmE = new frmException(ex);
                frmE.ShowDialog();
            }

            return false;
        }

        /// <summary>
        /// parentForm is used without a null check, so it must be given. The properties form's
        /// constructor reports through canEdit whether the item may be edited. When it may not,
        /// false is returned without showing the form, which is still disposed.
        /// </summary>
        public bool ItemProperties(Form parentForm, ucBaseWizard[] pages, object Item, string FormCaption, string TitleCaption, string TitleDesc, string TitleDataDesc, string AdditionalInfo, bool ResetConditionsAndActions)
        {
            parentForm.Cursor = Cursors.WaitCursor;

            Application.DoEvents();

            bool canEdit = false;

            using (frmProperties wForm = new frmProperties(pages, this, Component.MinPropertiesSize, false, Item, FormCaption, TitleCaption, TitleDesc, TitleDataDesc, AdditionalInfo, null, out canEdit))
            {
                parentForm.Cursor = Cursors.Default;

                if (!canEdit)
                {
                    return false;
                }

                return wForm.ShowDialog(parentForm) == DialogResult.OK;
            }
        }

        
        public bool FolderProperties(Form parentForm)
        {
            return FolderProperties(parentForm, true);
        }

        public bool FolderProperties(Form parentForm, bool canEdit)
        {
            parentForm.Cursor = Cursors.WaitCursor;

            Application.DoEvents();

            // Dropping the cache makes the next Permissions read query the table rather than reuse
            // an earlier result.
            _permissions = null;
            bool canEditPermission = false;

            // Shows three pages: folder, security and modified. The folder itself is the edited
            // item, and its name goes into the caption. The CANEDIT marker is passed only when
            // canEdit is true.
            using (frmProperties wForm = new frmProperties(new Control[] { new ucStepFolder(), new ucStepSecurity(), new ucStepModified() }, this, Component.MinPropertiesSize, false, this, ResourceUtils.GetString("FRM_FOLDERPROPERTIES_CAPTION", Name), ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLE"), ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLEDESC"), "", canEdit ? "CANEDIT" : "", null, out canEditPermission))
            {
                parentForm.Cursor = Cursors.Default;

                // If the constructor reports no edit permission, the dialog is never shown and
                // false is returned.
                if (canEditPermission)
                {
                    if (wForm.ShowDialog(parentForm) == DialogResult.OK)
                    {
                        // Cleared again after OK so that rights saved by the dialog are read
                        // afresh next time.
                        _permissions = null;
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region ITableRecord Members

        /// <summary>
        /// Only stored here; nothing in this class reads the three record flags.
        /// </summary>
        public bool NewRecord
        {
            get { return _newRecord; }
            set { _newRecord = value; }
        }

        public bool ChangedRecord
        {
            get { return _changedRecord; }
            set { _changedRecord = value; }
        }

        public bool DeleteRecord
        {
            get
            {
                return _deleteRecord;
            }
            set
            {
                _deleteRecord = value;
            }
        }

        #endregion

        #region IAlbeNixSignaturesFolder Members

        /// <summary>
        /// Walks up the Parent links, putting each name in front. The walk stops before the topmost
        /// folder, the one with no parent. For a tree R &gt; A &gt; B read on B: "B", then "A/B",
        /// then R has no parent, giving "A/B". Read on R itself, the do-loop still adds its own
        /// name, giving "R".
        /// </summary>
        public string FolderTree
        {
            get 
            {
                StringBuilder sb = new StringBuilder();

                IAdminFolder af = this;

                do
                {
                    // The slash is added only once a name is already present, so the path has no
                    // leading or trailing separator.
                    if (sb.Length > 0)
                    {
                        sb.Insert(0, "/");
                    }

                    sb.Insert(0, af.Name);

                    af = af.Parent;
                }
                while (af != null && af.Parent != null);

                return sb.ToString();
            }
        }

        #endregion
    }
}
