using System;
using System.Collections;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.GreyListing.Storage;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// Represents an IP/network group.
	/// </summary>
	[Serializable]
	public class Group
	{
		private readonly long _groupId;
		private readonly long _type;
		private readonly string _name;
		private readonly string _description;
		private readonly DateTime _createDate;
		private readonly string _createBy;
		private readonly DateTime _lastModified;
		private readonly string _lastModifiedBy;
		private readonly long _dynamicUpdate;
		private readonly long _updateType;
		private readonly string _updateDomain;

		/// <summary>
		/// Gets the GroupID.
		/// </summary>
		public long GroupID
		{
			get { return _groupId; }
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		public long Type
		{
			get { return _type; }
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

		/// <summary>
		/// Gets the create date.
		/// </summary>
		public DateTime CreateDate
		{
			get { return _createDate; }
		}

		/// <summary>
		/// Gets the create by.
		/// </summary>
		public string CreateBy
		{
			get { return _createBy; }
		}

		/// <summary>
		/// Gets the last modified.
		/// </summary>
		public DateTime LastModified
		{
			get { return _lastModified; }
		}

		/// <summary>
		/// Gets the last modified by.
		/// </summary>
		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
		}

		/// <summary>
		/// Gets the dynamic update.
		/// </summary>
		public long DynamicUpdate
		{
			get { return _dynamicUpdate; }
		}

		/// <summary>
		/// Gets the type of the update.
		/// </summary>
		public long UpdateType
		{
			get { return _updateType; }
		}

		/// <summary>
		/// Gets the update domain.
		/// </summary>
		public string UpdateDomain
		{
			get { return _updateDomain; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Group"/> class.
		/// </summary>
		/// <param name="group">The group.</param>
		public Group(GreyListingDataSet.IPGroupRow group)
		{
			_groupId = group.groupId;
			_type = group.type;
			_name = group.name;
			// Optional text columns map null to null, and optional numeric columns map null to 0,
			// so 0 cannot be told apart from a missing value.
			_description = !group.IsdescriptionNull() ? group.description : null;
			_createDate = group.createDate;
			_createBy = group.createdBy;
			_lastModifiedBy = !group.IslastModifiedByNull() ? group.lastModifiedBy : null;
			// A null lastModified becomes DateTime.MinValue.
			_lastModified = !group.IslastModifiedNull() ? group.lastModified : DateTime.MinValue;
			_dynamicUpdate = !group.IsdynamicUpdateNull() ? group.dynamicUpdate : 0;
			_updateType = !group.IsupdateTypeNull() ? group.updateType : 0;
			_updateDomain = !group.IsupdateDomainNull() ? group.updateDomain : null;
		}

	}

	/// <summary>
	/// Represents groups enumursor.
	/// </summary>
	public class GroupEnumerator : MarshalByRefObject, IEnumerator<Group>
	{
		/// <summary>
		/// Null until Reset is called; MoveNext and Current throw before then and again after
		/// Dispose.
		/// </summary>
		private IEnumerator _enumerator;

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			_enumerator = null;
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>
		/// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
		/// </returns>
		/// <exception cref="T:System.InvalidOperationException">
		/// The collection was modified after the enumerator was created.
		/// </exception>
		public bool MoveNext()
		{
			return _enumerator.MoveNext();
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			// Each Reset re-queries the groups instead of rewinding the earlier result.
			_enumerator = Data.GetIPGroupsEnumerator();
		}

		/// <summary>
		/// Gets the element in the collection at the current position of the enumerator.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The element in the collection at the current position of the enumerator.
		/// </returns>
		public Group Current
		{
			get
			{
				if (_enumerator.Current == null)
					return null;
				// Each read wraps the current row in a new Group, which copies its fields at that
				// moment.
				return new Group((GreyListingDataSet.IPGroupRow) _enumerator.Current);
			}
		}

		/// <summary>
		/// Gets the element in the collection at the current position of the enumerator.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The element in the collection at the current position of the enumerator.
		/// </returns>
		object IEnumerator.Current
		{
			get { return Current; }
		}
	}

}
