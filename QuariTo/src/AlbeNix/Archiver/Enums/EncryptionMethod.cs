namespace QuariTo.AlbeNix.Archiver.Enums
{
	/// <summary>Encryption method for data.</summary>
	public enum EncryptionMethod
	{
		/// <summary>Unknown encoding method.</summary>
		UNKNOWN = 0,
		/// <summary>No encoding method.</summary>
		NONE = 1,
		None = NONE, none = NONE,
	}
}
