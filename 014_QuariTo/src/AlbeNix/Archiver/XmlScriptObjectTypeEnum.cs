namespace QuariTo.AlbeNix.Archiver
{
	public enum XmlScriptObjectTypeEnum
	{
		/// <summary>
		/// Unknown is 0, so it is also the default.
		/// </summary>
		Unknown,
		Procedure,
		Function,
		Table,
		View,
	}
}
