using System.Windows.Forms;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// An admin folder shown in the tree that maps to a table record and belongs to one component.
    /// </summary>
    public interface IAlbeNixEmailFolder : IAdminFolder, ITableRecord
    {
        /// <summary>
        /// The corresponding <code>IComponent</code> object for this folder.
        /// </summary>
        IAlbeNixEmailComponent Component { get; }

        /// <summary>
        /// The parent node in the SmartUI <code>TreeView</code> for this folder
        /// </summary>
        Node ParentNode { get; }

        /// <summary>
        /// The <code>CreateNewFolderDialog</code> method is really only called by the main <code>User Interface</code> project to provide an ease of use for the create new component dialog that shows up on startup.
        /// </summary>
        /// <param name="parent">The parent <code>Form</code> for the dialog (probably <code>App.Context.TaskbasedWizardForm</code>).</param>
        /// <param name="focusOnNode">The <code>focusOnNode</code> parameter is used to suggest if the <code>NodeId</code> property should be set to be the <code>ActiveNode</code>.</param>
        /// <returns>A new <code>IFolder</code> or <code>null</code> if the user cancels the dialog.</returns>
        IAlbeNixEmailFolder CreateNewFolderDialog(Form parent, bool focusOnNode);

        /// <summary>
        /// The <code>NewItemWizard</code> method displays the new item wizard for this component.
        /// </summary>
        /// <returns>The value <code>true</code> if the new item was created successfully.</returns>
        bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ResetConditionsAndActions);

        /// <summary>
        /// The <code>NewItemWizard</code> method displays the new item wizard for this component.
        /// </summary>
        /// <returns>The value <code>true</code> if the new item was created successfully.</returns>
        bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ShowCancel, bool ResetConditionsAndActions);

        /// <summary>
        /// The <code>NewItemWizard</code> method displays the new item wizard for this component.
        /// </summary>
        /// <returns>The value <code>true</code> if the new item was created successfully.</returns>
        bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ResetConditionsAndActions);

        /// <summary>
        /// The <code>NewItemWizard</code> method displays the new item wizard for this component.
        /// </summary>
        /// <returns>The value <code>true</code> if the new item was created successfully.</returns>
        bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions);

        /// <summary>
        /// The <code>NewItemWizard</code> method displays the new item wizard for this component.
        /// </summary>
        /// <param name="ParentForm">The parent <code>Form</code> for the wizard dialog (probably <code>App.Context.TaskbasedTaskForm</code>).</param>
        /// <returns>The value <code>true</code> if the new item was created successfully.</returns>
        bool NewItemWizard(Form ParentForm, string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions);

        /// <summary>
        /// The <code>ItemProperties</code> method shows the properties dialog for the item provided in the <code>Item</code> parameter.
        /// </summary>
        /// <param name="parentForm">The parent <code>Form</code> for the wizard dialog (probably <code>App.Context.TaskbasedTaskForm</code>).</param>
        /// <param name="pages">The pages that should be shown on this dialog. (Usually set to <code>null</code> to generate them from the parent <code>IComponent</code>.</param>
        /// <param name="Item">The item these properties are being shown for.</param>
        /// <param name="FormCaption">The caption for the dialog box.</param>
        /// <param name="TitleCaption">The title on the first page of the dialog</param>
        /// <param name="TitleDesc">The description on the first page of the dialog.</param>
        /// <returns>The value <code>true</code> if the new item was properties changed successfully.</returns>
        bool ItemProperties(Form parentForm, ucBaseWizard[] pages, object Item, string FormCaption, string TitleCaption, string TitleDesc, string TitleDataDesc, string AdditionalInfo, bool ResetConditionsAndActions);

        /// <summary>
        /// The <code>FolderProperties</code> method displays the folders properties dialog.
        /// </summary>
        /// <param name="parentForm">The parent <code>Form</code> for the wizard dialog (probably <code>App.Context.TaskbasedTaskForm</code>).</param>
        bool FolderProperties(Form parentForm);

        /// <summary>
        /// The <code>FolderProperties</code> method displays the folders properties dialog.
        /// </summary>
        /// <param name="parentForm">The parent <code>Form</code> for the wizard dialog (probably <code>App.Context.TaskbasedTaskForm</code>).</param>
        bool FolderProperties(Form parentForm, bool canEdit);

        /// <summary>
        /// The permissions that apply to this folder, which may limit editing.
        /// </summary>
        ISimpleAdminPermission Permissions { get; }

        /// <summary>
        /// Path of the folder within the tree, kept as a string.
        /// </summary>
        string FolderTree { get; }
    }
}
