/*
 * Two expression kinds, 0 and 1, each with an alias of equal value.
 */
namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums
{
    public enum ExpressionType
    {
        REPLACER = 0,
        EXTRACTOR = 1,
        Replacement = REPLACER, Extraction = EXTRACTOR
    }
}
