/*
 * Keeps a set of SelectedItem objects keyed by their ID in a SortedList, so a second item with an
 * existing ID is never stored and iteration runs in ascending ID order. Items come in through
 * either Add overload and are read back by position, by ID, through the nested enumerator, or
 * joined into a pipe-separated ID string. The enumerator holds a reference to the collection and
 * reads its live Count on each step.
 */
using System;
using System.Collections;
using System.Text;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class SelectedItems : IEnumerable
    {
        #region Enumerator
        private class SelectedItemsEnumerator : IEnumerator
        {
            #region Reference
            private SelectedItems Items;
            #endregion

            #region Variables
            /// <summary>
            /// Position in the sorted list; -1 means before the first item, so MoveNext must be
            /// called before Current.
            /// </summary>
            private int currentLocation;
            #endregion

            public SelectedItemsEnumerator(SelectedItems Items)
            {
                this.Items = Items;
                this.currentLocation = -1;
            }

            public void Reset()
            {
                currentLocation = -1;
            }

            public Object Current
            {
                get
                {
                    // Only the upper bound is checked here, so once MoveNext has moved past the
                    // last item this throws rather than returning a value.
                    if (currentLocation >= Items.Count)
                        throw new InvalidOperationException("The enumerator is invalid");
                    else
                        return Items.GetAt(currentLocation);
                }
            }

            public bool MoveNext()
            {
                // Advances first, then compares with the live Count: with 3 items MoveNext returns
                // true at positions 0, 1 and 2, and false at 3.
                currentLocation++;

                if (currentLocation < Items.Count)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region Variables
        private SortedList items;
        #endregion

        #region Constructor
        public SelectedItems()
        {
            this.items = new SortedList();
        }
        #endregion

        #region Adds
        /// <summary>
        /// If an item with the same ID is already stored, the stored one stays and the passed item
        /// is returned without being added.
        /// </summary>
        public SelectedItem Add(SelectedItem newItem)
        {
            if (!this.items.ContainsKey(newItem.ID))
            {
                this.items.Add(newItem.ID, newItem);
            }

            return newItem;
        }
        /// <summary>
        /// The new item is returned even when its ID already existed, so the returned object may
        /// not be the one held by the collection.
        /// </summary>
        public SelectedItem Add(int ID, string Name, string Desc)
        {
            SelectedItem newItem = new SelectedItem(ID, Name, Desc);

            if (!this.items.ContainsKey(newItem.ID))
            {
                this.items.Add(newItem.ID, newItem);
            }

            return newItem;
        }
        #endregion

        #region Gets
        /// <summary>
        /// Index is a position in ascending-ID order, not an ID.
        /// </summary>
        public SelectedItem GetAt(int Index)
        {
            return (SelectedItem)this.items.GetByIndex(Index);
        }
        /// <summary>
        /// Returns null when no item has this ID.
        /// </summary>
        public SelectedItem GetByID(int ID)
        {
            if (this.items.ContainsKey(ID))
            {
                return ((SelectedItem)this.items[ID]);
            }

            return null;
        }
        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }
        /// <summary>
        /// Walks values in ascending ID order; IDs 7, 3 and 12 give "3|7|12", and an empty
        /// collection gives "".
        /// </summary>
        public string GetIDString()
        {
            StringBuilder returnValue = new StringBuilder();

            foreach (SelectedItem item in this.items.Values)
            {
                // The separator goes in only before the second and later IDs.
                if (returnValue.Length > 0)
                {
                    returnValue.Append("|");
                }

                returnValue.Append(item.ID.ToString());
            }

            return returnValue.ToString();
        }
        #endregion

        #region Enumerate
        public IEnumerator GetEnumerator()
        {
            return new SelectedItemsEnumerator(this);
        }
        #endregion

    }
}
