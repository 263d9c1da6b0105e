using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.Data.Common;
using System.Drawing;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// A module of an installation, able to supply its own tree folders, taskpads, wizards, icons,
    /// conditions and actions.
    /// </summary>
    public interface IAlbeNixEmailComponent
    {
        /// <summary>
        /// The <code>Installation</code> property contains the <code>IInstallation</code> that this component belongs to.
        /// </summary>
        IAlbeNixEmailInstallation Installation { get; }

        /// <summary>
        /// The <code>Name</code> property contains the name of this component.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The <code>ParentComponentName</code> property contains the name of the parent component for this component.
        /// </summary>
        string ParentComponentName { get; }

        /// <summary>
        /// The <code>LicenseIsValid</code> property can be used by extension components to determine if they should be loaded or not.
        /// </summary>
        bool LicenseIsValid { get; }

        /// <summary>
        /// The tree node under which this component's nodes are attached.
        /// </summary>
        Node ParentNode { get; set; }

        /// <summary>
        /// The <code>GetDefaultTaskpad</code> method is optionally implemented by an extending component to overide the default <code>ucBaseTaskpad</code> of the component in the user interface framework.
        /// </summary>
        /// <param name="statusbarEventHandler">The <code>StatusBarUpdateEventHandler</code> is required so that the taskpad can update the statusbar in the user interface framework.</param>
        /// <param name="component">The <code>IComponent</code> related to this taskpad.</param>
        /// <returns>The new default <code>ucBaseTaskpad</code>.</returns>
        ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component);

        /// <summary>
        /// The <code>GetDefaultTasklist</code> method is optionally implemented by an extending component to provide custom tasks on the default task list.
        /// </summary>
        /// <param name="statusbarEventHandler">The <code>StatusBarUpdateEventHandler</code> is required so that the task list can update the statusbar in the user interface framework.</param>
        /// <param name="folder">The <code>IFolder</code> related to this task list.</param>
        /// <returns>The new default <code>ucBaseTasklist</code>.</returns>
        ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder);

        /// <summary>
        /// The <code>FirstWizardStep</code> method is optionally implemented by an extending component to add a “welcome” page to any wizard page using this component.
        /// </summary>
        /// <param name="alwaysSkipWelcome">Set this to <code>false</code> to force the “welcome” wizard page to show up.</param>
        /// <returns>The <code>ucBaseWizard</code> that holds the content</returns>
        ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome);

        /// <summary>
        /// The <code>GetPropertyPages</code> method is required by the property methods of most component (which extend this method to return their internal wizard objects. In mose cases, the parameter should be set to null; however, some components may require a custom value to determine which type of property page they should implement.
        /// </summary>
        /// <param name="type">Type of the property page requested.</param>
        /// <returns>A <code>ucBaseWizard[]</code> of the page or pages required by the request.</returns>
        ucBaseWizard[] GetPropertyPages(object type);

        /// <summary>
        /// The <code>ParentFolder</code> property contains the <code>IFolder</code> that should be set as the parent folder for this component.
        /// </summary>
        IAlbeNixEmailFolder ParentFolder { get; }

        /// <summary>
        /// The <code>MinPropertiesSize</code> contains the minimum size the properties dialog should be set to.
        /// </summary>
        Size MinPropertiesSize { get; }

        /// <summary>
        /// The <code>MinWizardSize</code> contains the minimum size the wizard dialog should be set to.
        /// </summary>
        Size MinWizardSize { get; }

        /// <summary>
        /// The <code>ComponentIcon</code> contains the <code>Image</code> to be used by an extended component by default.
        /// </summary>
        Image ComponentIcon { get; }

        /// <summary>
        /// Returns an icon chosen by name, for components that need more than ComponentIcon.
        /// </summary>
        Image GetCustomIcon(string name);

        /// <summary>
        /// The <code>ShowComponentIcon</code> property can be used to hide the \"component\" icon when installed on a Windows 2000 Server platform.
        /// </summary>
        bool ShowComponentIcon { get; }

        #region Conditions

        /// <summary>
        /// The conditions this component adds to the installation's condition list.
        /// </summary>
        IEnumerable<ICondition> Conditions { get; }

        #endregion

        #region Actions

        /// <summary>
        /// The actions this component adds to the installation's action list.
        /// </summary>
        IEnumerable<IAction> Actions { get; }

        #endregion

        #region RefreshRemoteObjects

        /// <summary>
        /// The <code>RefreshRemoteObjects</code> method allows an extended component to refresh any objects that it is maintaining independently of AlbeNix.
        /// </summary>
        void RefreshRemoteObjects();

        #endregion

        #region CreateOwnFolderTree

        /// <summary>
        /// When this is true the component builds its own folder tree through CreateFolderTree.
        /// </summary>
        bool CreateOwnFolderTree { get; }

        #endregion

        #region CreateFolderTree

        /// <summary>
        /// Builds the folders of this component under its ParentNode.
        /// </summary>
        void CreateFolderTree();

        #endregion
    }
}
