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
		// Names the callers use for the members above (the engine searches Recursive selections as a subtree).
		Base = None, GlobalServer = Subtree, Included = Subtree, Recursive = Subtree,
	}
}
