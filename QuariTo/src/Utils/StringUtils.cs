using System.IO;

namespace QuariTo.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// Deletes the file, then each parent folder that this leaves empty.
        /// </summary>
        public static void DeleteFileAndEmptyParentDirs(FileInfo file)
        {
            DirectoryInfo dir = file.Directory;
            file.Delete();
            while (dir != null && dir.Exists && dir.GetFileSystemInfos().Length == 0)
            {
                DirectoryInfo parent = dir.Parent;
                dir.Delete();
                dir = parent;
            }
        }
    }
}
