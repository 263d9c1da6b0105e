/*
 * Holds disclaimer positions in a List that callers can change directly.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface ICustomDisclaimerPositions
    {
        List<ICustomDisclaimerPosition> Items { get; }
    }
}
