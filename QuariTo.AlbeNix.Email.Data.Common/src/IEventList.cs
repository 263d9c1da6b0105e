/*
 * Plain event log: Items returns up to maxCount events for one installation, and Add writes one
 * event from separate field values.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEventList
    {
        IEnumerable<IEvent> Items(int installationId, int maxCount);

        void Add(int installationId,
                DateTime date,
                AlbeNixComponentEnum component,
                EventTypeEnum type,
                string description,
                byte[] data,
                Guid dynamicUpdateGuid);
    }
}
