namespace QuariTo.Data
{
	/// <summary>Whether disposing a <see cref="DataTable"/> closes its ESENT table handle.</summary>
	public enum DataTableCacheEnum
	{
		CloseTableOnDispose = 0,
		DontCloseTableOnDispose = 1
	}
}
