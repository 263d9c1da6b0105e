/*
 * Holds small enums for edition, over-licence handling and Exchange version; each version has a
 * short alias that shares its number, and CommonSettings defaults over-licence handling to
 * RemoveRandomUsers.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
    public enum AlbeNixEditionEnum
    {
        STANDARD
    }

    public enum OverLicenseProcessingTypeEnum
    {
        DoNotProcessRules,
        RemoveRandomUsers
    }

    public enum ExchangeVersionEnum 
    { 
        Exchange2000,
        Exchange2003, 
        Exchange2007, 
        Exchange2010, 
        MicrosoftOnline,
        Unknown,
        Exch2000 = Exchange2000,
        Exch2003 = Exchange2003,
        Exch2007 = Exchange2007,
        Exch2010 = Exchange2010,
        ExchMSOL = MicrosoftOnline,
        NoVersion = Unknown
    }

}
