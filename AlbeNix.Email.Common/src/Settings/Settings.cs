namespace QuariTo.AlbeNix.Email.Common.Settings 
{
	/// <summary>
	/// This class represents the loosely-typed XML configuration settings.
	/// </summary>
	public static class Settings 
	{
		/// <summary>
		/// The default product settings - these are loaded once with the static constructor.
		/// </summary>
		public static CommonSettings Default = new CommonSettings();
    }
}
