using System;
using System.Collections;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.GreyListing.Storage;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// Represents Email Triplet
	/// </summary>
	[Serializable]
	public class Triplet
	{
		private readonly long _tripletHash;
		private readonly long _ipType;
		private readonly string _senderIP;
		private readonly long _groupId;
		private readonly string _senderEmail;
		private readonly string _receipientEmail;
		private readonly DateTime _blockUntil;
		private readonly DateTime _acceptUntil;
		private readonly long _blockCount;
		private readonly long _acceptCount;
		private readonly DateTime _lastModified;

		/// <summary>
		/// Gets the triplet hash.
		/// </summary>
		/// <value>The triplet hash.</value>
		public long TripletHash
		{
			get { return _tripletHash; }
		}

		/// <summary>
		/// Gets the type of the IP.
		/// </summary>
		/// <value>The type of the IP.</value>
		public long IPType
		{
			get { return _ipType; }
		}

		/// <summary>
		/// Gets the sender IP.
		/// </summary>
		/// <value>The sender IP.</value>
		public string SenderIP
		{
			get { return _senderIP; }
		}

		/// <summary>
		/// Gets the group id.
		/// </summary>
		/// <value>The group id.</value>
		public long GroupId
		{
			get { return _groupId; }
		}

		/// <summary>
		/// Gets the sender email.
		/// </summary>
		/// <value>The sender email.</value>
		public string SenderEmail
		{
			get { return _senderEmail; }
		}

		/// <summary>
		/// Gets the receipient email.
		/// </summary>
		/// <value>The receipient email.</value>
		public string ReceipientEmail
		{
			get { return _receipientEmail; }
		}

		/// <summary>
		/// Gets the block until.
		/// </summary>
		/// <value>The block until.</value>
		public DateTime BlockUntil
		{
			get { return _blockUntil; }
		}

		/// <summary>
		/// Gets the accept until.
		/// </summary>
		/// <value>The accept until.</value>
		public DateTime AcceptUntil
		{
			get { return _acceptUntil; }
		}

		/// <summary>
		/// Gets the block count.
		/// </summary>
		/// <value>The block count.</value>
		public long BlockCount
		{
			get { return _blockCount; }
		}

		/// <summary>
		/// Gets the accept count.
		/// </summary>
		/// <value>The accept count.</value>
		public long AcceptCount
		{
			get { return _acceptCount; }
		}

		/// <summary>
		/// Gets the last modified.
		/// </summary>
		/// <value>The last modified.</value>
		public DateTime LastModified
		{
			get { return _lastModified; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Triplet"/> class.
		/// For serialization purposes only!
		/// </summary>
		public Triplet()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Triplet"/> class.
		/// </summary>
		/// <param name="row">The row.</param>
		public Triplet(GreyListingDataSet.TripletRow row)
		{
			_tripletHash = row.tripletHash;
			_ipType = row.ipType;
			_senderIP = row.senderIP;
			// A null group in the row becomes -1, so callers must treat -1 as "no group" rather
			// than as a real id.
			_groupId = !row.IsgroupIdNull() ? row.groupId : -1;
			_senderEmail = row.senderEmail;
			_receipientEmail = row.receipientEmail;
			_blockUntil = row.blockUntil;
			_acceptUntil = row.acceptUntil;
			_blockCount = row.blockCount;
			_acceptCount = row.acceptCount;
			// A null lastModified becomes DateTime.MinValue; compare against that value to detect
			// "never modified".
			_lastModified = !row.IslastModifiedNull() ? row.lastModified : DateTime.MinValue;
		}
	}

	/// <summary>
	/// Email Triplets enumursor.
	/// </summary>
	public class TripletEnumerator : MarshalByRefObject, IEnumerator<Triplet>
	{
		/// <summary>
		/// Stays null until Reset is called, so MoveNext or Current on a new enumerator throws
		/// NullReferenceException. Callers must call Reset first.
		/// </summary>
		private IEnumerator _enumerator;

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Dispose only drops the reference; after it, MoveNext and Current throw until Reset
			// is called again.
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
			// Reset fetches a fresh enumerator from the data layer rather than rewinding, so a
			// reset may see rows added or removed since the last pass.
			_enumerator = Data.GetTripletsEnumerator();
		}

		/// <summary>
		/// Gets the element in the collection at the current position of the enumerator.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The element in the collection at the current position of the enumerator.
		/// </returns>
		public Triplet Current
		{
			// Builds a new Triplet on every read, so two reads of Current give equal but distinct
			// objects.
			get
			{
				if (_enumerator.Current == null)
					return null;
				return new Triplet((GreyListingDataSet.TripletRow)_enumerator.Current);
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
