/*
 * Finds an admin folder by name in the configuration store, creates it when the lookup finds
 * nothing, and wraps the result for the given component.
 */
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
  public static class AlbeNixComponentRegistrator
  {
    public static IAlbeNixSignaturesFolder RegisterParentFolder(IAlbeNixSignaturesInstallation installation, IAlbeNixSignaturesComponent component, string folderName, string folderDescription, bool createSubFolder)
    {
      // The table is disposed when this block ends, which is only after the returned wrapper has
      // been built.
      using (TableAdminFolder adminFolderTable = new TableAdminFolder(installation, installation.AlbeNixComputer.Pipes.Configuration))
      {
        IAdminFolder adminFolder = adminFolderTable.GetAdminFolderByName(null, folderName);

        if (adminFolder == null)
        {
          // This runs only when the lookup returned null, so a repeated call with the same name
          // reuses the stored folder.
          adminFolder = adminFolderTable.AddAdminFolder(installation.User, null, component.Name, folderName, folderDescription, createSubFolder, true);
        }

        return new AlbeNixSignaturesFolder(component, adminFolder, component.ParentNode);
      }
    }
  }
}
