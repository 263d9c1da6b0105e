namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>Defines the command type of the request method.</summary>
	public enum XmlCommandTypeEnum
	{ 
		/// <summary>StoredProcedure.</summary>
		SProc,
		// Every command names a stored procedure
		SPROC = SProc, sproc = SProc, SP = SProc, sp = SProc, CMD_SPROC = SProc, StoredProc = SProc, StoredProcedure = SProc, exec = SProc, ttSQL = SProc, SELECT = SProc, SYNC = SProc, Sync = SProc, copy = SProc,
	}
}
