using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger = QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// IP/Network group - might hold include and exclude elements
	/// </summary>
	[Serializable]
	public class IPGroup
	{
		private readonly long _groupId;
		private string _name;
		private string _description;

		/// <summary>
		/// Gets the GroupID.
		/// </summary>
		public long GroupID
		{
			get { return _groupId; }
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public string Description
		{
			get { return _description; }
		}

		private readonly List<IPNet> _elements = new List<IPNet>();

		/// <summary>
		/// Initializes a new instance of the <see cref="IPGroup"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public IPGroup(long id)
		{
			_groupId = id;
			// The constructor hits the database, so creating an IPGroup can throw when the group
			// lookup fails.
			Reload();
		}

		/// <summary>
		/// Reloads group's data.
		/// </summary>
		public void Reload()
		{
			Logger.Log.InfoFormat("Reloading IPGroup ({0}) data...", _groupId);
			GreyListingDataSet.IPGroupRow row = Data.GetGroup(_groupId);

			// Read directly from the row, which assumes the group exists and the fields are
			// non-null.
			_name = row.name;
			_description = row.description;

			using (GreyListingDataSet.IPGroupElemDataTable table = Data.GetGroupElementsByGroupId(_groupId))
			{
				// The element list is cleared only once the element table has been fetched, so a
				// failed query leaves the old list in place.
				_elements.Clear();
				foreach (GreyListingDataSet.IPGroupElemRow elem in table)
					_elements.Add(new IPNet(elem.ipNetAddress, elem.ipNetMask));
			}
			
		}

		/// <summary>
		/// Adds new element.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="net">The net.</param>
		/// <param name="mask">The mask.</param>
		/// <param name="dynamicUpdate">The dynamic update.</param>
		public void AddElement(long type, string net, string mask, long dynamicUpdate)
		{
			// Only the stored data changes; the element is not matched by BelongsToGroup until
			// Reload is called.
			Data.AddGroupElement(_groupId, type, net, mask, dynamicUpdate);
		}

		/// <summary>
		/// Determines whether [is member] [the specified ip].
		/// </summary>
		/// <param name="ip">The IP.</param>
		/// <returns>True if the address is a member of this group.</returns>
		public bool BelongsToGroup(string ip)
		{
			// Returns on the first network that matches. Unparsable entries never match, and an
			// empty group matches nothing.
			foreach (IPNet element in _elements)
			{
				if (element.BelongsTo(ip))
					return true;
			}

			return false;
		}
	}
}
