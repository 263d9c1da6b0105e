namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// Defines the possible license status values
    /// </summary>
    public enum LicenseStatusEnum {
        /// <summary>
        /// The license is valid.
        /// </summary>
        Valid = 0,
        /// <summary>
        /// The license expires in 7 days.
        /// </summary>
        ExpiresIn7Days,
        /// <summary>
        /// The license expires in 1 day.
        /// </summary>
        ExpiresIn1Day,
        /// <summary>
        /// The license expired.
        /// </summary>
        Expired,
        // names the callers use for the members above
        NA = Valid,
        Eval7Days = ExpiresIn7Days,
        Eval1Day = ExpiresIn1Day
    }
}
