namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>Defines the command type of the request method.</summary>
	public enum XmlCommandTypeEnum
	{ 
		/// <summary>StoredProcedure.</summary>
		SProc
	}
}
