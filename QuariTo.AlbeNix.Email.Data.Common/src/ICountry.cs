/*
 * Read-only country record: name, code and dynamic update Guid.
 */
using System;

using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface ICountry : ITableRecord
    {
        string Name { get; }

        string Code { get; }

        Guid DynamicUpdateGuid { get; }
    }
}
