namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so a default of 0 matches neither scope.
    /// </summary>
    public enum FilterElemScopeEnum
    {
        Global = 1,

        User = 2
    }
}
