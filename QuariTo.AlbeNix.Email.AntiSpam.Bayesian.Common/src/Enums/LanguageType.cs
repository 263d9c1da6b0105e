namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums
{
    /// <summary>
    /// Language.Type; the Main language (type 1) is used when no charset matches.
    /// </summary>
    public enum LanguageType
    {
        Main = 1
    }
}
