namespace QuariTo.Exchange
{
    /// <summary>
    /// What a Sent Items update did: nothing (the item already carries the Sisa id), replaced the
    /// content of the item found, or saved a new copy.
    /// </summary>
    public enum SisaUpdateTypeEnum
    {
        Skip,
        UpdateExisting,
        CreateNew
    }
}
