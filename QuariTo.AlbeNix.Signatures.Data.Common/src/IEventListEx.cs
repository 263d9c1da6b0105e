/*
 * Contract for the event log store of each installation. It counts events, fetches one by id, and
 * returns them by minimum date or by start index and count, with optional sorting and search, and
 * it adds events. CutList and SortList are the paging and sorting steps applied to a sequence that
 * is already loaded. LastChanged, Backup and Reload act on the store as a whole, and
 * ComponentDescriptions returns component text for an installation.
 */
using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IEventListEx
    {
        // public functions
        int ItemCount(int installationId);
        IEventEx GetItem(int installationId, int id);
        IList<IEventEx> Items(int installationId, DateTime minDate);
        IList<IEventEx> Items(int installationId, int start, int count);
        IList<IEventEx> Items(int installationId, int start, int count, EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
        IList<IEventEx> Search(int installationId, IEventSearchOptions options, int start, int count, EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
        List<IEventEx> CutList(IEnumerable<IEventEx> el, int start, int count);
        IEnumerable<IEventEx> SortList(IEnumerable<IEventEx> el, EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
        void Add(int installationId, DateTime date, AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data, Guid dynamicUpdateGuid);
        void Add(int installationId, DateTime date, AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data);
        
        // public properties
        DateTime LastChanged
        {
            get;
        }
        IList<string> ComponentDescriptions(int installationId);

        void Backup(string path);
        void Reload();
    }
}
