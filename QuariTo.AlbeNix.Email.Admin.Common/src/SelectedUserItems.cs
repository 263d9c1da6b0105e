/*
 * Keeps a set of selected users keyed and sorted by integer ID in a non-generic SortedList,
 * ignoring any item whose ID is already present. Items are added one at a time, built from their
 * fields, or merged from another set. They are read by position, by ID, by enumeration in
 * ascending ID order, or as one pipe-joined string of IDs.
 */
using System;
using System.Collections;
using System.Text;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for SelectedUserItems.
	/// </summary>
	public class SelectedUserItems : IEnumerable
	{
		private SortedList items;

		public SelectedUserItems()
		{
			items = new SortedList();
		}

		/// <summary>
		/// The first item stored for an ID wins. A later item with the same ID is not stored but is
		/// still returned, so the caller may hold an object that is not in the list.
		/// </summary>
		public SelectedUserItem Add(SelectedUserItem newItem)
		{
			if (!items.ContainsKey(newItem.ID))
				items.Add(newItem.ID, newItem);

			return newItem;
		}

		/// <summary>
		/// Returns this instance so calls can be chained. Duplicates in newItems are dropped by the
		/// single-item Add.
		/// </summary>
		public SelectedUserItems Add(SelectedUserItems newItems)
		{
			foreach(SelectedUserItem newItem in newItems)
				Add(newItem);

			return this;
		}

		public SelectedUserItem Add(int ID, QuariTo.AlbeNix.Email.Data.Common.UserTypeEnum Type, string Name, string Email, string Domain)
		{
			SelectedUserItem newItem = new SelectedUserItem(ID, Type, Name, Email, Domain);

			if (!items.ContainsKey(newItem.ID))
				items.Add(newItem.ID, newItem);

			return newItem;
		}

        public SelectedUserItem Add(int ID, QuariTo.AlbeNix.Email.Data.Common.UserTypeEnum Type, string Name, string Email, string Domain, string Path)
		{
			SelectedUserItem newItem = new SelectedUserItem(ID, Type, Name, Email, Domain, Path);

			if (!items.ContainsKey(newItem.ID))
				items.Add(newItem.ID, newItem);

			return newItem;
		}
		public SelectedUserItem GetAt (int Index)
		{
			// Index is a position in ascending ID order, not an ID.
			return (SelectedUserItem)items.GetByIndex(Index);
		}

		public SelectedUserItem GetByID (int ID)
		{
			if (items.ContainsKey(ID))
				return (SelectedUserItem)items[ID];

			return null;
		}

		public int Count 
		{
			get {return items.Count;}
		}

		/// <summary>
		/// Joins the IDs in ascending order with "|". For example, IDs 7, 3 and 12 give "3|7|12",
		/// and an empty set gives "".
		/// </summary>
		public string GetIDString()
		{
			StringBuilder result = new StringBuilder();

			foreach (SelectedUserItem SelectedUser in items.Values)
			{
				if (result.Length > 0)
					result.Append("|");
				result.Append(SelectedUser.ID.ToString());											
			}

			return result.ToString();	
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new SelectedUserItemsEnumerator(this);
		}

		#endregion

		#region SelectedUserItemsEnumerator class
		/// <summary>
		/// Walks the owning set by position through GetAt, starting at -1, before the first item.
		/// It takes no snapshot, so it reads the set's current contents.
		/// </summary>
		private class SelectedUserItemsEnumerator : IEnumerator
		{
			private SelectedUserItems Items;
			private Int32 currentLocation;

			public SelectedUserItemsEnumerator(SelectedUserItems Items)
			{
				this.Items = Items;
				currentLocation = -1;
			}

			public void Reset()
			{
				currentLocation = -1;
			}

			public Object Current 
			{
				get
				{
					if (currentLocation >= Items.Count)
						throw new InvalidOperationException("The enumerator is invalid");

					return Items.GetAt(currentLocation);
				}
			}

			/// <summary>
			/// Returns false once the position passes the last item. For example, with two items
			/// the calls return true, true, false.
			/// </summary>
			public Boolean MoveNext() 
			{
				currentLocation++;
				if (currentLocation < Items.Count)
					return true;
				return false;
			}
		}
		#endregion
	}
}
