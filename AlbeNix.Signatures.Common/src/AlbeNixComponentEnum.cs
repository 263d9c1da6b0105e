/*
 * Names the product components; the later members are aliases that share a main member's number,
 * so Engine equals Processor (1) and POFILTER equals Office365 (5), and each compares equal to its
 * target.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
    /// <summary>
    /// Starts at 1, so default(AlbeNixComponentEnum) is not a named member.
    /// </summary>
    public enum AlbeNixComponentEnum
    {
        Processor = 1,
        Updater,
        Exchange,
        Outlook,
        Office365,
        GoogleApps,
        Enterprise,
        Console,
        Server,
        Signatures,
        COMMON,
        PolicyLimit,
        Engine = Processor,
        GOOGLEAPPS = GoogleApps,
        POEXECA = Exchange,
        POATTACH = GoogleApps,
        POFILTER = Office365,
        POUPDATE = Outlook
    }
}
