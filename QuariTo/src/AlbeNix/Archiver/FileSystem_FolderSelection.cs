/*
 * Records which folders are selected as a flat list of paths, each with a flag that covers every
 * folder below it unless a deeper entry overrides it. Every path is normalized to end in a
 * backslash, so prefix tests match whole path segments. SetStatus records a choice and drops
 * deeper entries. GetStatus resolves a folder from its own entry or its nearest listed ancestor,
 * and returns null when listed subfolders disagree with it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable]
    public class FolderSelection
    {
        private string _folderName;
        private bool _isSelected;

        /// <summary>
        /// Both accessors add a trailing backslash when it is missing, so 'C:\Data' is stored and
        /// returned as 'C:\Data\'. A null value throws.
        /// </summary>
        public string FolderName
        {
            get
            {
                if (!_folderName.EndsWith("\\"))
                {
                    _folderName += "\\";
                }
                return _folderName;
            }
            set
            {
                _folderName = value.EndsWith("\\") ? value : (value + "\\");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public FolderSelection(string folderName, bool selected)
        {
            this.FolderName = folderName;
            this.IsSelected = selected;
        }
    }

    [Serializable]
    public class FolderSelectionList : List<FolderSelection>
    {
        public FolderSelectionList()
            : base()
        {
        }

        /// <summary>
        /// Compares case-insensitively and exactly after normalizing the argument. It returns the
        /// first matching entry, or null for a null or empty name or when nothing matches.
        /// </summary>
        public FolderSelection FindFolderSelectionByName(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                return null;
            }

            folderName = folderName.EndsWith("\\") ? folderName : folderName + "\\";

            foreach (FolderSelection fs in this)
            {
                if (string.Equals(fs.FolderName, folderName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return fs;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the parent's full path without a trailing backslash, or null at a root. For
        /// example, 'C:\Data\Sub\' gives 'C:\Data'. Relative paths are resolved against the current
        /// directory by DirectoryInfo.
        /// </summary>
        public string GetParentFolderName(string folder)
        {
            DirectoryInfo dir = new DirectoryInfo(folder);

            if (dir.Parent == null)
            {
                return null;
            }

            return dir.Parent.FullName;
        }

        /// <summary>
        /// Walks up one level at a time until it finds a listed ancestor. For 'C:\A\B\C' it checks
        /// 'C:\A\B\', then 'C:\A\', then 'C:\'. Past the root, GetParentFolderName yields null,
        /// which ends the recursion with null.
        /// </summary>
        public FolderSelection FindParentFolderSelectionRecursive(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return null;
            }

            folder = folder.EndsWith("\\") ? folder : folder + "\\";

            //Do parent search first...
            FolderSelection parent = FindFolderSelectionByName(GetParentFolderName(folder));
            if (parent != null)
            {
                return parent;
            }

            //Do recursive...
            return FindParentFolderSelectionRecursive(GetParentFolderName(folder));
        }

        /// <summary>
        /// Adds or updates the folder's entry, then removes every listed descendant so that the new
        /// flag alone governs the whole subtree. Example: with 'C:\A\B\' listed, SetStatus('C:\A',
        /// true) adds 'C:\A\' and removes 'C:\A\B\'.
        /// </summary>
        public void SetStatus(string foldername, bool exclusivelySelected)
        {
            foldername = foldername.EndsWith("\\") ? foldername : foldername + "\\";

            FolderSelection selItem = FindFolderSelectionByName(foldername);

            if (selItem == null)
            {
                selItem = new FolderSelection(foldername, exclusivelySelected);
                this.Add(selItem);
            }
            else
            {
                selItem.IsSelected = exclusivelySelected;
            }

            //Remove all subitems from SELECTED folders...
            foreach (FolderSelection fs in this.GetSubFolders(foldername))
            {
                // The loop runs over the separate list returned by GetSubFolders, so removing from
                // this list inside it is allowed.
                this.Remove(fs);
            }
        }


        /// <summary>
        /// Prefix match on normalized paths that excludes the folder itself. The trailing backslash
        /// keeps 'C:\AB\' out of the results for 'C:\A\'.
        /// </summary>
        public List<FolderSelection> GetSubFolders(string folderName)
        {
            folderName = folderName.EndsWith("\\") ? folderName : folderName + "\\";

            List<FolderSelection> subFolders = new List<FolderSelection>();
            foreach (FolderSelection fs in this)
            {
                if (!fs.FolderName.Equals(folderName, StringComparison.InvariantCultureIgnoreCase) &&
                   fs.FolderName.StartsWith(folderName, StringComparison.InvariantCultureIgnoreCase))
                {
                    subFolders.Add(fs);
                }
            }

            return subFolders;
        }


        /// <summary>
        /// Tri-state result: true or false when the folder and all its listed descendants agree,
        /// null when any listed descendant has the opposite flag. A folder with no entry takes the
        /// flag of its nearest listed ancestor, or false when there is none, through a temporary
        /// entry that is never added to the list.
        /// </summary>
        public bool? GetStatus(string foldername)
        {
            foldername = foldername.EndsWith("\\") ? foldername : foldername + "\\";

            //Get the selected item...
            FolderSelection selItem = FindFolderSelectionByName(foldername);
            if (selItem == null)
            {
                //Not selected...get parent...
                FolderSelection selParentItem = FindParentFolderSelectionRecursive(foldername);
                if (selParentItem != null)
                {
                    //Found parent...replicate...
                    selItem = new FolderSelection(foldername, selParentItem.IsSelected);
                }
                else
                {
                    selItem = new FolderSelection(foldername, false);
                }
            }

            if (selItem.IsSelected == true)
            {
                //Check for unchecked subfolder...
                foreach (FolderSelection fs in this)
                {
                    if (!string.Equals(fs.FolderName, foldername, StringComparison.InvariantCultureIgnoreCase) &&
                       fs.FolderName.StartsWith(foldername, StringComparison.InvariantCultureIgnoreCase) &&
                       fs.IsSelected == false)
                    {
                        return null;
                    }
                }

                return true;
            }
            else
            {
                //Check for checked subfolders
                foreach (FolderSelection fs in this)
                {
                    if (!string.Equals(fs.FolderName, foldername, StringComparison.InvariantCultureIgnoreCase) &&
                       fs.FolderName.StartsWith(foldername, StringComparison.InvariantCultureIgnoreCase) &&
                       fs.IsSelected == true)
                    {
                        return null;
                    }
                }

                return false;
            }
        }
    }
}
