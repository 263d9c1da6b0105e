/*
 * Holds monitoring folders in insertion order and finds one by Id. The lookup can optionally
 * search each folder's Children tree, depth-first. Both public Get overloads pass this list to a
 * private recursive Get that does the search.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Monitoring.Folders
{
    [Serializable]
    public class SimpleMonitoringFolderList : ISimpleMonitoringFolderList
    {
        /// <summary>
        /// Insertion order decides which folder Get returns first when Ids repeat.
        /// </summary>
        private List<ISimpleMonitoringFolder> _items;

        public SimpleMonitoringFolderList()
        {
            _items = new List<ISimpleMonitoringFolder>();
        }

        public IEnumerator<ISimpleMonitoringFolder> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public void Add(ISimpleMonitoringFolder folder)
        {
            _items.Add(folder);
        }

        /// <summary>
        /// Searches only the top-level folders, not their children.
        /// </summary>
        public ISimpleMonitoringFolder Get(int folderId)
        {
            return Get(folderId, false);
        }

        public ISimpleMonitoringFolder Get(int folderId, bool searchRecursive)
        {
            return Get(folderId, this, searchRecursive);
        }

        /// <summary>
        /// Checks each folder before its children and searches that folder's whole subtree before
        /// moving to the next sibling. Returns null when nothing matches. Example: with [A(1)
        /// holding B(2), then C(2)], a recursive search for 2 returns B, not C.
        /// </summary>
        private ISimpleMonitoringFolder Get(int folderId, ISimpleMonitoringFolderList parentList, bool searchRecursive)
        {
            foreach (ISimpleMonitoringFolder folder in parentList)
            {
                if (folder.Id == folderId) return folder;

                if (searchRecursive)
                {
                    ISimpleMonitoringFolder childFolder = Get(folderId, folder.Children, searchRecursive);

                    if (childFolder != null) return childFolder;
                }
            }

            return null;
        }
    }
}
