namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserSelectionScopeEnum
	{
		/// <summary>
		/// None is 0; OneLevel and Subtree are 1 and 2.
		/// </summary>
		None = 0,
		OneLevel,
		Subtree,
		// Names the callers use that the members above lack.
		Base = None, GlobalServer = 1001, Included = 1002, Recursive = 1003,
	}
}
