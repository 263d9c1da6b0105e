namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
	/// <summary>
	/// The delivery status notification bits of a recipient's flags in the SMTP service's message
	/// (the RP_DSN_NOTIFY_* values MessageEx reads).
	/// </summary>
	[System.Flags]
	public enum DsnStatusFlagsEnum : uint
	{
		NONE = 0,
		SUCCESS = 0x01000000,
		FAILURE = 0x02000000,
		DELAY = 0x04000000,
		NEVER = 0x08000000
	}
}
