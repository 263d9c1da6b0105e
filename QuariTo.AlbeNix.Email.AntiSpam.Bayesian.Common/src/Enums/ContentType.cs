/*
 * Numbers the three email sections 0 to 2, with capitalized aliases that share the same values.
 */
namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums
{
    public enum ContentType
    {
        SUBJECT = 0,
        TEXTBODY = 1,
        HTMLBODY = 2,
        Subject = SUBJECT, Body = TEXTBODY, HtmlBody = HTMLBODY
    }
}
