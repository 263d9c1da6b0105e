namespace QuariTo.Exchange
{
    /// <summary>
    /// The form of the signature text written to the OWA options.
    /// </summary>
    public enum SignatureFormat
    {
        HTML,
        PlainText,
        Html = HTML
    }
}
