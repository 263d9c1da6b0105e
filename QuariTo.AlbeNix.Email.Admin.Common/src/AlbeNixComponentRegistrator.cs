/*
 * Looks up an admin folder by name in the configuration folder table, adds it under the
 * component's name when none is found, and wraps the result with the component and its parent
 * node.
 */
using System;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public static class AlbeNixComponentRegistrator
	{
		public static IAlbeNixEmailFolder RegisterParentFolder(IAlbeNixEmailInstallation installation, IAlbeNixEmailComponent component, String folderName, String folderDescription, Boolean createSubFolder)
		{
			using (TableAdminFolder tableAdminFolder = new TableAdminFolder(installation, installation.AlbeNixComputer.Pipes.Configuration))
			{
				IAdminFolder adminFolder = tableAdminFolder.GetAdminFolderByName(null, folderName);
				// The add runs only when the lookup returns null, so repeated calls return the
				// stored folder instead of adding another.
				if (adminFolder == null)
					adminFolder = tableAdminFolder.AddAdminFolder(installation.User, null, component.Name, folderName, folderDescription, createSubFolder, true);
				return new AlbeNixEmailFolder(component, adminFolder, component.ParentNode);
			}
		}
	}
}
