using System;
using System.Threading;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using Logger=QuariTo.AlbeNix.Email.GreyListing.Commands.Logger;

namespace QuariTo.AlbeNix.Email.GreyListing.Common.Commands
{
	/// <summary>
	/// Updates the triplet [acceptUntil] field.
	/// </summary>
	public class UpdateAcceptUntilCommand : Command
	{
		private readonly long _hash;
		private readonly DateTime _acceptUntil;

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateAcceptUntilCommand"/> class.
		/// </summary>
		/// <param name="hash">The triplet hash key.</param>
		/// <param name="acceptUntil">The accept until.</param>
		public UpdateAcceptUntilCommand(long hash, DateTime acceptUntil)
		{
			_hash = hash;
			_acceptUntil = acceptUntil;
		}

		/// <summary>
		/// Actions to be performed
		/// </summary>
		protected override void DoWork()
		{
			// Up to 10 attempts, each failure sleeping RETRY_DELAY; after the tenth failure the
			// new acceptUntil is lost.
			int retry = 10;

			if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
				Thread.CurrentThread.Name = "GREYLISTING";

			while (retry > 0)
			{
				try
				{
					Data.Accept(_hash, _acceptUntil);
					retry = 0;
				}
				catch (Exception ex)
				{
					// The exception is passed as a second argument to Warn, not as a format value,
					// so "{0}" may stay literal.
					Logger.Log.Warn("Failed to update [acceptUntil] for triplet! {0}", ex);
					Thread.Sleep(Constants.RETRY_DELAY);
					retry--;
				}
			}
		}
	}
}
