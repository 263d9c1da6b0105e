namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// Grey list result enumurs
	/// </summary>
	public enum GreylistResult
	{
		/// <summary>
		/// Mail should be accepted
		/// </summary>
		Accept = 0,
		/// <summary>
		/// First time the triplet occured
		/// </summary>
		BlockNew = 1,
		/// <summary>
		/// Not first time, but still blocked 
		/// </summary>
		BlockRetry = 2,
		/// <summary>
		/// Initial state - no real data yet
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// The sender address could not be read
		/// </summary>
		Error = -2,
		// Names the callers use: a first try and a retry within the block time are both deferred.
		NewTriplet = BlockNew, Block = BlockRetry, EmailDelayed = BlockNew, IpDelayed = BlockRetry
	}

	/// <summary>
	/// Constant values
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Config parameter for Block Until value.
		/// </summary>
		public const string CFG_BLOCK_UNTIL = "BLCK_UNTIL";

		/// <summary>
		/// Config parameter for Accept Until for first 2 retries after block value.
		/// </summary>
		public const string CFG_ACCEPT1_UNTIL = "ACC1_UNTIL";

		/// <summary>
		/// Config parameter for time since first retried acceptance period value.
		/// </summary>
		public const string CFG_ACCEPT2_UNTIL = "ACC2_UNTIL";

		/// <summary>
		/// Retry attempts on DB error.
		/// </summary>
		public const int RETRY_ATTEMPT = 10;
		/// <summary>
		/// Delay between retry attempts on DB error.
		/// </summary>
		public const int RETRY_DELAY = 500;
	}
}
