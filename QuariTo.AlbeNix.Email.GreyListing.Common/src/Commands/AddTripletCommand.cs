using System;
using System.Threading;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger=QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common.Commands
{
	/// <summary>
	/// Adds the triplet.
	/// </summary>
	public class AddTripletCommand : Command
	{
		private readonly int _hash;
		private readonly int _iptype;
		private readonly string _senderip;
		private readonly long? _groupId;
		private readonly string _sender;
		private readonly string _receipient;
		private readonly DateTime _blockUntil;
		private readonly DateTime _acceptUntil;

		/// <summary>
		/// Initializes a new instance of the <see cref="AddTripletCommand"/> class.
		/// </summary>
		/// <param name="hash">The hash.</param>
		/// <param name="iptype">The iptype.</param>
		/// <param name="senderIP">The sender IP.</param>
		/// <param name="groupId">The group id.</param>
		/// <param name="sender">The sender.</param>
		/// <param name="receipient">The receipient.</param>
		/// <param name="blockUntil">The block until.</param>
		/// <param name="acceptUntil">The accept until.</param>
		public AddTripletCommand(int hash, int iptype,
								string senderIP, long? groupId,
								string sender, string receipient,
								DateTime blockUntil, DateTime acceptUntil)
		{
			_hash = hash;
			_iptype = iptype;
			_senderip = senderIP;
			_groupId = groupId;
			_sender = sender;
			_receipient = receipient;
			_blockUntil = blockUntil;
			_acceptUntil = acceptUntil;
		}

		/// <summary>
		/// Actions to be performed
		/// </summary>
		protected override void DoWork()
		{
			// Up to 10 attempts with RETRY_DELAY between them; after the last failure the triplet
			// is not stored and no exception reaches the caller.
			int retry = 10;
			// Unlike the other commands, this one does not name the thread.
			while (retry > 0)
			{
				try
				{
					// A null groupId is passed through unchanged for the data layer to handle.
					Data.AddTriplet(_hash, _iptype, _senderip, _groupId, _sender, _receipient, _blockUntil, _acceptUntil);
					retry = 0;
				}
				catch (Exception ex)
				{
					Logger.Log.WarnFormat("Failed to add new triplet. Retry = {0}\n{1}", retry, ex);
					Thread.Sleep(Constants.RETRY_DELAY);
					retry--;
				}
			}
		}

	}
}
