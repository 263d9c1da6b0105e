using System;

using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// One filter entry: its expression, Global or User scope, a score, a count-multiple flag, and
    /// a read-only owning user.
    /// </summary>
    public interface IFilterElem : ITableRecord
    {
        IFilter Filter { get; }

        FilterElemScopeEnum Scope { get; set; }

        IFilterExpression Expression { get; set; }

        bool CountMultiple { get; set; }

        int Score { get; set; }

        Guid DynamicUpdateGuid { get; set; }

        IUser User { get; }
    }
}
