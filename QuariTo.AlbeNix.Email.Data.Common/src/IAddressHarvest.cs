/*
 * Address harvest settings: an on switch, a threshold, IP blacklisting and reject-delay options,
 * and recipient lookup points.
 */
using System.Collections.Generic;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAddressHarvest
    {
        bool Enable { get; set; }

        int Threshold { get; set; }

        bool BlacklistIP { get; set; }

        bool RejectDelay { get; set; }

        TimeSpanEx DelayInterval { get; set; }

        List<IRecipientLookup> LookupPoints { get; }
    }
}
