/*
 * Declares the contract for a folder in the admin tree. The folder is tied to its component and
 * tree node, and it opens dialogs to create subfolders, run new-item wizards and show item or
 * folder properties. Each dialog method returns a result to the caller.
 */
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Data.Common;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public interface IAlbeNixSignaturesFolder : IAdminFolder, ITableRecord 
	{
		IAlbeNixSignaturesComponent Component { get; }
		Node ParentNode { get; }

		IAlbeNixSignaturesFolder CreateNewFolderDialog(Form parent, bool focusOnNode);

		/// <summary>
		/// The NewItemWizard overloads differ only in whether they take a parent form, a first
		/// wizard step and a ShowCancel flag.
		/// </summary>
		bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ResetConditionsAndActions);
		bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ShowCancel, bool ResetConditionsAndActions);
		
		bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ResetConditionsAndActions);
		bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions);
		bool NewItemWizard(Form ParentForm, string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions);
		/// <summary>
		/// The pages come as an array, such as the one returned by
		/// IAlbeNixSignaturesComponent.GetPropertyPages, and the edited item is passed as a plain
		/// object.
		/// </summary>
		bool ItemProperties(Form parentForm, ucBaseWizard[] pages, object Item, string FormCaption, string TitleCaption, string TitleDesc, string TitleDataDesc, string AdditionalInfo, bool ResetConditionsAndActions);
		bool FolderProperties(Form parentForm);
		/// <summary>
		/// The overload without canEdit leaves that choice to the implementation.
		/// </summary>
		bool FolderProperties(Form parentForm, bool canEdit);
		ISimpleAdminPermission Permissions { get; }

		string FolderTree { get; }
	}
}
