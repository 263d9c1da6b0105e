namespace QuariTo.ActiveDirectory
{
    /// <summary>
    /// How an attribute is compared in an LDAP user query: (attr=value), (attr=value*),
    /// (attr=*value), (attr=*) or (!(attr=*)).
    /// </summary>
    public enum LDAPUserConditionEnum
    {
        Equals = 0,
        StartsWith = 1,
        EndsWith = 2,
        Present = 3,
        NotPresent = 4
    }
}
