namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so a default of 0 matches neither scope.
    /// </summary>
    public enum FilterElemScopeEnum
    {
        Global = 1,

        User = 2,
		// Names the callers use for the members above.
		Any = User, FESERVER = Global, Private = User, Public = Global, Subject = Global, SubjectAndBody = Global,
		global = Global, user = User,
    }
}
