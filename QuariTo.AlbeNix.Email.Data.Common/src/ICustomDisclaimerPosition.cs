/*
 * Disclaimer position map, with flags for HTML, RTF, plain bodies and regex matching.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface ICustomDisclaimerPosition
    {
        string Map { get; set; }

        bool Html { get; set; }

        bool Rtf { get; set; }

        bool Plain { get; set; }

        bool RegularExpression { get; set; }
    }
}
