namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// The licence application values that say which Email components a licence includes, as the
    /// admin console compares them with a licence's Application.
    /// </summary>
    public static class AlbeNixEmailComponentIncludedEnum
    {
        public const LicenseApplicationTypeEnum Undefined = LicenseApplicationTypeEnum.UNK;
    }
}
