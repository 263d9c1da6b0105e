using System;
using System.Threading;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger=QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common.Commands
{
	/// <summary>
	/// Removes the expired triplets.
	/// </summary>
	public class RemoveExpiredTripletsCommand : Command
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RemoveExpiredTripletsCommand"/> class.
		/// </summary>
		public RemoveExpiredTripletsCommand()
		{
		}

		/// <summary>
		/// Actions to be performed
		/// </summary>
		protected override void DoWork()
		{
			// Up to 10 attempts; the literal is used rather than Constants.RETRY_ATTEMPT. After
			// the last failure the loop ends without throwing, so the expired triplets simply stay
			// until the next run.
			int retry = 10;

			// The thread name is set only when empty, so a name the caller already gave the thread
			// is kept.
			if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
				Thread.CurrentThread.Name = "GREYLISTING";

			while (retry > 0)
			{
				try
				{
					Data.RemoveExpiredTriplets();
					// Setting retry to zero is the only exit on success; the loop has no break.
					retry = 0;
				}
				catch (Exception ex)
				{
					Logger.Log.WarnFormat("Failed to remove expired triplets. Retry = {0}\n{1}", retry, ex);
					// Blocks this thread for RETRY_DELAY (500 ms) per failure, so ten failures
					// hold it for about five seconds.
					Thread.Sleep(Constants.RETRY_DELAY);
					retry--;
				}
			}
		}
	}
}
