using System;
using System.Threading;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger = QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common.Commands
{
	/// <summary>
	/// Increases blocked count.
	/// </summary>
	public class IncreaseBlockCounterCommand : Command
	{
		private readonly long _hash;

		/// <summary>
		/// Initializes a new instance of the <see cref="IncreaseBlockCounterCommand"/> class.
		/// </summary>
		/// <param name="hash">The triplet hash key.</param>
		public IncreaseBlockCounterCommand(long hash)
		{
			_hash = hash;
		}

		/// <summary>
		/// Actions to be performed
		/// </summary>
		protected override void DoWork()
		{
			int retry = 10;

			if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
				Thread.CurrentThread.Name = "GREYLISTING";

			while (retry > 0)
			{
				try
				{
					Data.Block(_hash);
					retry = 0;
				}
				catch (Exception ex)
				{
					Logger.Log.Warn("Failed to update [blockCounter] for triplet! {0}", ex);
					Thread.Sleep(Constants.RETRY_DELAY);
					retry--;
				}
			}
		}
	}
}
