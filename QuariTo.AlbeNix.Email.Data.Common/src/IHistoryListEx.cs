/*
 * History store kept per installation. Add takes one processed message's metadata plus a byte
 * array, and GetItemData returns a byte array for an installation and history id. Items has
 * overloads for a date cutoff, a start-and-count page and a sorted page, and Search adds filter
 * options to the sorted page. Backup writes to a path, and Reload and LastChanged sit alongside
 * it.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHistoryListEx
		{
		void Add(int installationId, System.DateTime date, System.TimeSpan processTime, System.Net.IPAddress ipAddress, IAlbeNixUser sender, IAlbeNixUserList recipients, string subject, int sizeKb, HistoryFromActionEnum fromAction, string fromActionData, HistoryToActionEnum toAction, string toActionData, string categories, byte[] data);
		byte[] GetItemData(int installationId, int historyId);
		System.DateTime LastChanged { get; }
		IList<string> ActionDataDescriptions(int installationId);
		int ItemCount(int installationId);
		IList<IHistoryEx> Items(int installationId, System.DateTime minDate);
		IList<IHistoryEx> Items(int installationId, int start, int count);
		IList<IHistoryEx> Items(int installationId, int start, int count, HistorySortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		IList<IHistoryEx> Search(int installationId, IHistorySearchOptions options, int start, int count, HistorySortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		/// <summary>
		/// CutList and SortList work on any sequence passed in, so callers can page and sort lists
		/// they built themselves.
		/// </summary>
		List<IHistoryEx> CutList(IEnumerable<IHistoryEx> hl, int start, int count);
		IEnumerable<IHistoryEx> SortList(IEnumerable<IHistoryEx> hl, HistorySortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		void Backup(string path);
		void Reload();
		}
	}
