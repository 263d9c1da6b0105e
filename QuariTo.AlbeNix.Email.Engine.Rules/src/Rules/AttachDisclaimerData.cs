/*
 * Declares where a disclaimer goes and which format an attached disclaimer uses.
 */
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Rules
{
    public enum DisclaimerPositionEnum { Prepend, Append, Attach };
    public enum AttachedDisclaimerFormatEnum { PlainText, Html };
}
