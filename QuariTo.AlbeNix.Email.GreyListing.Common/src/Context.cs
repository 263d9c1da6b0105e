namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	/// <summary>
	/// Represents current context
	/// </summary>
	public static class Context
	{
		/// <summary>
		/// Gets or sets the context configuration.
		/// </summary>
		/// <value>The configuration.</value>
		public static Config Configuration;

		/// <summary>
		/// Initializes the <see cref="Context"/> class.
		/// </summary>
		static Context()
		{
			Configuration = new Config();
			Configuration.Reload();
		}
	}
}
