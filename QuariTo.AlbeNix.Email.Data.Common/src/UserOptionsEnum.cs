namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserOptionsEnum
	{
		/// <summary>
		/// None is 0, and JunkFolderEnabled is 1, a single bit.
		/// </summary>
		None = 0,
		JunkFolderEnabled = 1,
		// Names the callers use for the members above (the v7 migration's junk flag).
		Default = None, JunkEnabled = JunkFolderEnabled, AutoSpamCheck = JunkFolderEnabled, SafetyPatrol = JunkFolderEnabled,
	}
}
