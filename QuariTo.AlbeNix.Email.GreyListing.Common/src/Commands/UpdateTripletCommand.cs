using System;
using System.Threading;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger = QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common.Commands
{
	/// <summary>
	/// Updates the triplet.
	/// </summary>
	public class UpdateTripletCommand : Command
	{
		private readonly GreyListingDataSet.TripletRow _triplet;

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTripletCommand"/> class.
		/// </summary>
		/// <param name="triplet">The triplet.</param>
		public UpdateTripletCommand(GreyListingDataSet.TripletRow triplet)
		{
			_triplet = triplet;
		}

		/// <summary>
		/// Actions to be performed
		/// </summary>
		protected override void DoWork()
		{
			// Up to 10 attempts. After the last failure nothing is thrown, so the update is
			// dropped after only a log entry.
			int retry = 10;

			if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
				Thread.CurrentThread.Name = "GREYLISTING";

			while (retry > 0)
			{
				try
				{
					Data.UpdateTriplet(_triplet);
					retry = 0;
				}
				catch (Exception ex)
				{
					// Warn is called with a format string but not the Format variant, so "{0}" may
					// appear literally in the message.
					Logger.Log.Warn("Failed to update triplet. {0}", ex);
					Thread.Sleep(Constants.RETRY_DELAY);
					retry--;
				}
			}

		}

	}
}
