/*
 * Names a component and lists its ICustomDisclaimerPosition2 maps, the variant that adds Replace
 * and Find.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface ICustomPositionComponent
    {
        string Name { get; }

        string Description { get; }

        string Code { get; }

        List<ICustomDisclaimerPosition2> Maps { get; }
    }
}
