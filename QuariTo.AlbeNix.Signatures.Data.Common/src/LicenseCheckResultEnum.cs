namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// Result of a licence check: go on, or stop handling the message.
    /// </summary>
    public enum LicenseCheckResultEnum {
        Process = 0,
        StopProcessing = 1,
        // names the callers use for the members above
        OK = Process,
        NotOK = StopProcessing,
        Invalid = StopProcessing,
        OVERLICENSE = StopProcessing,
        OverLicensed = StopProcessing,
        Overlicensed = StopProcessing
    }
}
