using System;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Email.Admin.Common {
  public class AlbeNixEmailFolder : IAlbeNixEmailFolder, IAdminFolder, ITableRecord {

    #region Fields (7)

    
    private IAlbeNixEmailComponent _component;
    private IAdminFolder _adminFolder;
    private Node _parentNode;
    private ISimpleAdminPermission _permissions;
    private bool _newRecord;
    private bool _changedRecord;
    private bool _deleteRecord;

    #endregion Fields

    #region Constructors (1)

    /// <summary>
    /// Initializes a new instance of the <see cref="AlbeNixEmailFolder"/> class.
    /// </summary>
    /// <param name="component">The component.</param>
    /// <param name="adminFolder">The admin folder.</param>
    /// <param name="parentNode">The parent node.</param>
    public AlbeNixEmailFolder(IAlbeNixEmailComponent component, IAdminFolder adminFolder,Node parentNode) {
      this._component = component;
      this._adminFolder = adminFolder;
      this._parentNode = parentNode;
      this._permissions = null;
    }

    #endregion Constructors

    #region Properties (12)    

    public IAlbeNixEmailComponent Component { get { return _component; } }

   
    /// <summary>
    /// Gets the Node.
    /// </summary>
    /// <value>The node.</value>    
    public Node ParentNode { get { return this._parentNode; } }

    public IInstallation Installation {
      get {
        return this._component.Installation;
      }
    }

    public int Id { get { return this._adminFolder.Id; } }

    /// <summary>
    /// Gets the Parent.
    /// </summary>
    /// <value>The parent folder.</value>
    public IAdminFolder Parent { get { return this._adminFolder.Parent; } }
    /// <summary>
    /// Gets the ComponentName.
    /// </summary>
    /// <value>The component name.</value>    
    public string ComponentName { get { return this._adminFolder.ComponentName; } }
    /// <summary>
    /// Gets or sets the Name.
    /// </summary>
    /// <value>The name.</value>    
    public string Name { get { return this._adminFolder.Name; } set { this._adminFolder.Name = value; } }
    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    public string Description { get { return this._adminFolder.Description; } set { this._adminFolder.Description = value; } }
    /// <summary>
    /// Gets the create sub folder.
    /// </summary>
    /// <value>The create sub folder.</value>
    public bool CreateSubFolder { get { return this._adminFolder.CreateSubFolder; } }
    /// <summary>
    /// Gets the user that created this record.
    /// </summary>
    /// <value>The created.</value>
    public IUserModification Created { get { return this._adminFolder.Created; } }
    /// <summary>
    /// Gets the last user that modified this record.
    /// </summary>
    /// <value>The last modified.</value>
    public IUserModification LastModified { get { return this._adminFolder.LastModified; } }
    /// <summary>
    /// Gets the permissions.
    /// </summary>
    /// <value>The permissions.</value>
    public ISimpleAdminPermission Permissions {
      // Permissions are loaded lazily for the installation's current user on this folder and then
      // cached. FolderProperties clears the cache so the next read queries again. If the query
      // returns null, every access queries again.
      get {
        if (this._permissions == null) {
          // Requires Installation to be an IAlbeNixEmailInstallation. Otherwise the cast
          // yields null and this line throws.
          using (TableAdminPermission table = new TableAdminPermission(this.Installation, ((this.Installation as IAlbeNixEmailInstallation)).AlbeNixComputer.Pipes.Configuration)) {
            this._permissions = table.GetAdminPermissionsByFolderIDAndAdminUserId(this.Id, (this.Installation as IAlbeNixEmailInstallation).User.Id, AdminPermissionOptionsEnum.None);
          }
        }
        return this._permissions;
      }
    }

    #endregion Properties
            

    #region Methods (9)

    /// <summary>
    /// Returns the folder created by the dialog, or null when the dialog ends with anything other
    /// than OK.
    /// </summary>
    public IAlbeNixEmailFolder CreateNewFolderDialog(Form parent,bool focusOnNode) {
      using(frmNewFolder dialog=new frmNewFolder(this,focusOnNode)) {
        if (dialog.ShowDialog(parent) == DialogResult.OK) {
          return dialog.NewFolder;
        }
      }
      return null;
    }

    /// <summary>
    /// Items the wizard.
    /// </summary>
    /// <param name="WizardCaption">The wizard caption.</param>
    /// <param name="TitleDataDescriptionCaption">The title data description caption.</param>
    /// <param name="Preset">The preset.</param>
    /// <param name="ResetConditionsAndActions">if set to <c>true</c> [reset conditions and actions].</param>
    /// <returns></returns>
    public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption,string Preset,bool ResetConditionsAndActions) {
      // Defaults the first step to the component's FirstWizardStep(false) and shows the Cancel
      // button.
      return this.NewItemWizard(WizardCaption, TitleDataDescriptionCaption, this._component.FirstWizardStep(false), Preset,true,ResetConditionsAndActions);
    }

    /// <summary>
    /// Items the wizard.
    /// </summary>
    /// <param name="WizardCaption">The wizard caption.</param>
    /// <param name="TitleDataDescriptionCaption">The title data description caption.</param>
    /// <param name="Preset">The preset.</param>
    /// <param name="ShowCancel">if set to <c>true</c> [show cancel].</param>
    /// <param name="ResetConditionsAndActions">if set to <c>true</c> [reset conditions and actions].</param>
    /// <returns></returns>
    public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ShowCancel, bool ResetConditionsAndActions) {
      return this.NewItemWizard(WizardCaption, TitleDataDescriptionCaption, this._component.FirstWizardStep(false), Preset, ShowCancel, ResetConditionsAndActions);
    }

    /// <summary>
    /// Items the wizard.
    /// </summary>
    /// <param name="WizardCaption">The wizard caption.</param>
    /// <param name="TitleDataDescriptionCaption">The title data description caption.</param>
    /// <param name="firstStep">The first step.</param>
    /// <param name="Preset">The preset.</param>
    /// <param name="ResetConditionsAndActions">if set to <c>true</c> [reset conditions and actions].</param>
    /// <returns></returns>
    public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset,bool ResetConditionsAndActions) {
      // Shows the Cancel button by default.
      return this.NewItemWizard(WizardCaption, TitleDataDescriptionCaption, firstStep, Preset, true, ResetConditionsAndActions);
    }

    /// <summary>
    /// Items the wizard.
    /// </summary>
    /// <param name="WizardCaption">The wizard caption.</param>
    /// <param name="TitleDataDescriptionCaption">The title data description caption.</param>
    /// <param name="firstStep">The first step.</param>
    /// <param name="Preset">The preset.</param>
    /// <param name="ShowCancel">if set to <c>true</c> [show cancel].</param>
    /// <param name="ResetConditionsAndActions">if set to <c>true</c> [reset conditions and actions].</param>
    /// <returns></returns>
    public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions) {
      // Owns the wizard by the form hosting the tree node when there is one. Otherwise the wizard
      // is shown unowned.
      if (ParentNode != null) {
        return this.NewItemWizard(ParentNode.ParentSmartControl.FindForm(), WizardCaption, TitleDataDescriptionCaption,firstStep,Preset,ShowCancel,ResetConditionsAndActions);
      } else {
        return this.NewItemWizard(null, WizardCaption, TitleDataDescriptionCaption, firstStep, Preset, ShowCancel,ResetConditionsAndActions);
      }
    }
    /// <summary>
    /// Items the wizard.
    /// </summary>
    /// <param name="ParentForm">The parent form.</param>
    /// <param name="WizardCaption">The wizard caption.</param>
    /// <param name="TitleDataDescriptionCaption">The title data description caption.</param>
    /// <param name="firstStep">The first step.</param>
    /// <param name="Preset">The preset.</param>
    /// <param name="ShowCancel">if set to <c>true</c> [show cancel].</param>
    /// <param name="ResetConditionsAndActions">if set to <c>true</c> [reset conditions and actions].</param>
    /// <returns></returns>
    public bool NewItemWizard(Form ParentForm, string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel,bool ResetConditionsAndActions) {
      // Any exception from setup or the wizard is shown in frmException, and the method then
      // returns false.
      try {
        if (ParentForm != null) {
          ParentForm.Cursor = Cursors.WaitCursor;
        }
        // Lets the wait cursor paint before the slower reset and dialog construction run.
        Application.DoEvents();
        // Clears the installation-wide condition and action selections so the wizard starts
        // without ones left from earlier use.
        if (ResetConditionsAndActions) {
          (this.Installation as IAlbeNixEmailInstallation).Conditions.ResetSelections();
          (this.Installation as IAlbeNixEmailInstallation).Actions.ResetSelections();
        }
        using (frmWizard dialog = new frmWizard(WizardCaption, TitleDataDescriptionCaption, firstStep, this, this.Component.MinWizardSize, Preset, ShowCancel)) {
          // The wait cursor is restored after the wizard is built but before it is shown modally.
          if (ParentForm != null) {
            ParentForm.Cursor = Cursors.Default;
          }
          if (ParentForm != null) {
            return dialog.ShowDialog(ParentForm) == DialogResult.OK;
          } else {
            // With no owner, the dialog is centred on the primary screen by hand and given a
            // taskbar button so it can still be reached. For example, a 600-pixel-wide dialog on a
            // 1920-pixel screen gets Left = 960 - 300 = 660.
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.ShowInTaskbar = true;
            dialog.Left = Screen.PrimaryScreen.Bounds.Width / 2 - dialog.Width / 2;
            dialog.Top = Screen.PrimaryScreen.Bounds.Height / 2 - dialog.Height / 2;
            return dialog.ShowDialog() == DialogResult.OK;
          }
        }
      } catch (Exception ex) {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
      return false;
    }

    /// <summary>
    /// Items the properties.
    /// </summary>
    /// <param name="parentForm">The parent form.</param>
    /// <param name="pages">The pages.</param>
    /// <param name="Item">The item.</param>
    /// <param name="FormCaption">The form caption.</param>
    /// <param name="TitleCaption">The title caption.</param>
    /// <param name="TitleDesc">The title desc.</param>
    /// <param name="TitleDataDesc">The data.</param>
    /// <param name="AdditionalInfo">The additional info.</param>
    /// <param name="ResetConditionsAndActions">if set to <c>true</c> [reset conditions and actions].</param>
    /// <returns></returns>
    public bool ItemProperties(Form parentForm,ucBaseWizard[] pages, object Item, string FormCaption, string TitleCaption, string TitleDesc, string TitleDataDesc, string AdditionalInfo,bool ResetConditionsAndActions) {
      // parentForm is dereferenced here, so it must not be null.
      parentForm.Cursor = Cursors.WaitCursor;
      Application.DoEvents();
      if (ResetConditionsAndActions) {
        (this.Installation as IAlbeNixEmailInstallation).Conditions.ResetSelections();
        (this.Installation as IAlbeNixEmailInstallation).Actions.ResetSelections();
      }
      bool hasErrors = false;
      // The frmProperties constructor sets hasErrors through the out parameter.
      using (frmProperties dialog = new frmProperties(pages, this,this.Component.MinPropertiesSize, false, Item, FormCaption, TitleCaption, TitleDesc, TitleDataDesc, AdditionalInfo,null,out hasErrors)) {
        parentForm.Cursor = Cursors.Default;
        // The dialog is shown only when the constructor sets hasErrors to true. Otherwise this
        // returns false without showing anything.
        if (hasErrors) {
          return dialog.ShowDialog(parentForm) == DialogResult.OK;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Opens the folder properties with editing allowed.
    /// </summary>
    public bool FolderProperties(Form parentForm) {
      return this.FolderProperties(parentForm,true);
    }

    /// <summary>
    /// Folders the properties.
    /// </summary>
    /// <param name="parentForm">The parent form.</param>
    /// <param name="canEdit">if set to <c>true</c> [can edit].</param>
    /// <returns></returns>
    public bool FolderProperties(Form parentForm,bool canEdit) {
      // parentForm must not be null.
      parentForm.Cursor = Cursors.WaitCursor;
      Application.DoEvents();      
      // Drops the cached permissions so the pages read the current permissions from the table.
      this._permissions = null;
      bool hasErrors = false;
      // The three pages edit this folder itself, which is passed as both the folder and the item.
      using (frmProperties dialog = new frmProperties(new Control[] {
        new ucStepFolder(),
        new ucStepSecurity(),
        new ucStepModified()
      },
      this, this.Component.MinPropertiesSize, false, this,
      ResourceUtils.GetString("FRM_FOLDERPROPERTIES_CAPTION",this.Name),
      ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLE"), 
      ResourceUtils.GetString("FRM_FOLDERPROPERTIES_LBLTITLEDESC"), 
      string.Empty, canEdit ? "CANEDIT" : "", null, out hasErrors)) {
        parentForm.Cursor = Cursors.Default;
        // The dialog is shown only when the constructor sets hasErrors to true. The result is true
        // only when the user confirms with OK.
        if (hasErrors && dialog.ShowDialog(parentForm) == DialogResult.OK) {
          // Clears the cache again, because the security page may have changed permissions and the
          // next read must reload them.
          this._permissions = null;
          return true;
        }
        
      }
      return false;
    }
    /// <summary>
    /// Gets or sets a value indicating whether [new record].
    /// </summary>
    /// <value><c>true</c> if [new record]; otherwise, <c>false</c>.</value>
    public bool NewRecord { get { return this._newRecord; } set { this._newRecord = value; } }
    /// <summary>
    /// Gets or sets a value indicating whether [changed record].
    /// </summary>
    /// <value><c>true</c> if [changed record]; otherwise, <c>false</c>.</value>
    public bool ChangedRecord { get { return this._changedRecord; } set { this._changedRecord = value; } }
    /// <summary>
    /// Gets or sets a value indicating whether [delete record].
    /// </summary>
    /// <value><c>true</c> if [delete record]; otherwise, <c>false</c>.</value>
    public bool DeleteRecord { get { return this._deleteRecord; } set { this._deleteRecord = value; } }    
    /// <summary>
    /// Builds a slash-separated path by walking up the Parent chain and prepending each name. The
    /// loop stops once the next folder has no parent, so the root folder's name is never included.
    /// This folder's own name is always added, because the do-body runs at least once. For example,
    /// with root R &gt; A &gt; B, calling this on B yields "A/B". Calling it on R or on A yields
    /// just "R" or "A".
    /// </summary>
    public string FolderTree {
      get {
        StringBuilder ret = new StringBuilder();
        IAdminFolder folder = this;
        do {
          if (ret.Length > 0) {
            ret.Insert(0, "/");
          }
          ret.Insert(0, folder.Name);
          folder = folder.Parent;
        }
        while (folder != null && folder.Parent != null);
        return ret.ToString();
      }
    }


    #endregion Methods
  }
}
