/*
 * Extended event log keyed by installation id. It counts events, fetches one by id, lists them
 * from a date or by page, sorts and searches them, and lists component descriptions. It also adds
 * events, backs the log up to a path and reloads it. LastChanged reports when the log last
 * changed.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEventListEx
    {
        int ItemCount(int installationId);
        
        IEventEx GetItem(int installationId, int id);
        
        /// <summary>
        /// Filters by minimum date; the overloads below page with start and count instead.
        /// </summary>
        IList<IEventEx> Items(int installationId, DateTime minDate);
        
        IList<IEventEx> Items(int installationId, int start, int count);

        IList<IEventEx> Items(int installationId,
                              int start,
                              int count,
                              EventSortColumnEnum sortColumn,
                              GenericSortDirectionEnum sortDirection);

        /// <summary>
        /// Same paging and sort parameters as Items, with criteria from IEventSearchOptions.
        /// </summary>
        IList<IEventEx> Search(int installationId,
                               IEventSearchOptions options,
                               int start,
                               int count,
                               EventSortColumnEnum sortColumn,
                               GenericSortDirectionEnum sortDirection);

        /// <summary>
        /// CutList and SortList work on any event sequence. To page a sorted result, sort first and
        /// then cut; cutting first pages the unsorted order.
        /// </summary>
        List<IEventEx> CutList(IEnumerable<IEventEx> el, int start, int count);

        /// <summary>
        /// Returns a lazy IEnumerable, whereas CutList returns a List.
        /// </summary>
        IEnumerable<IEventEx> SortList(IEnumerable<IEventEx> el, EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);

        void Add(int installationId,
                 DateTime date,
                 AlbeNixComponentEnum component,
                 EventTypeEnum type,
                 string description,
                 byte[] data,
                 Guid dynamicUpdateGuid);

        DateTime LastChanged { get; }

        IList<string> ComponentDescriptions(int installationId);

        void Backup(string path);

        void Reload();
    }
}
