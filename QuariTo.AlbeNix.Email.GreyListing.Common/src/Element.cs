using System;
using System.Collections;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.GreyListing.Storage;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// Represents an IP/network element.
	/// </summary>
	[Serializable]
	public class Element
	{
		private readonly long _ipId;
		private readonly long _groupId;
		private readonly long _type;
		private readonly string _ipNetAddress;
		private readonly string _ipNetMask;
		private readonly long _dynamicUpdate;

		/// <summary>
		/// Gets the IP id.
		/// </summary>
		public long IPId
		{
			get { return _ipId; }
		}

		/// <summary>
		/// Gets the group id.
		/// </summary>
		public long GroupId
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
		/// Gets the IP net address.
		/// </summary>
		public string IPNetAddress
		{
			get { return _ipNetAddress; }
		}

		/// <summary>
		/// Gets the IP net mask.
		/// </summary>
		public string IPNetMask
		{
			get { return _ipNetMask; }
		}

		/// <summary>
		/// Gets the dynamic update.
		/// </summary>
		public long DynamicUpdate
		{
			get { return _dynamicUpdate; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Element"/> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public Element(GreyListingDataSet.IPGroupElemRow element)
		{
			_ipId = element.ipId;
			_groupId = element.groupId;
			_type = element.type;
			_ipNetAddress = element.ipNetAddress;
			_ipNetMask = element.ipNetMask;
			_dynamicUpdate = element.dynamicUpdate;

		}

	}

	/// <summary>
	/// Represents elements enumursor.
	/// </summary>
	public class ElementEnumerator : MarshalByRefObject, IEnumerator<Element>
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
			// Reset re-queries all group elements rather than rewinding.
			_enumerator = Data.GetIPGroupElementsEnumerator();
		}

		/// <summary>
		/// Gets the element in the collection at the current position of the enumerator.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The element in the collection at the current position of the enumerator.
		/// </returns>
		public Element Current
		{
			get
			{
				if (_enumerator.Current == null)
					return null;
				// Each read builds a new Element from the current row.
				return new Element((GreyListingDataSet.IPGroupElemRow)_enumerator.Current);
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
