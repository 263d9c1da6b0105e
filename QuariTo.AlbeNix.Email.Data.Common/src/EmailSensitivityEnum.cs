namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// None is 0, so an unset sensitivity reads as none.
    /// </summary>
    public enum EmailSensitivityEnum
    {
        None = 0,

        Personal = 1,

        Private = 2,

        CompanyConfidential = 3,
		// Names the callers use for the members above.
		Confidential = CompanyConfidential, Restricted = Personal,
    }
}
