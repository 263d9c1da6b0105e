namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserOptionsEnum
	{
		/// <summary>
		/// None is 0, and JunkFolderEnabled is 1, a single bit.
		/// </summary>
		None = 0,
		JunkFolderEnabled = 1,
		// Names the callers use that the members above lack.
		AutoSpamCheck = 1000, Default = None, JunkEnabled = JunkFolderEnabled, SafetyPatrol = 1001,
	}
}
