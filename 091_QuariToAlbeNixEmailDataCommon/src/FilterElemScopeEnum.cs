namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so a default of 0 matches neither scope.
    /// </summary>
    public enum FilterElemScopeEnum
    {
        Global = 1,

        User = 2,
		// Names the callers use that the members above lack.
		Any = 1000, FESERVER = 1001, Private = 1002, Public = 1003, Subject = 1004, SubjectAndBody = 1005,
		global = Global, user = User,
    }
}
