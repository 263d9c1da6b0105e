/*
 * An enumerable folder list; Get finds a folder by id and can optionally search child folders
 * recursively.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISimpleMonitoringFolderList: IEnumerable<ISimpleMonitoringFolder> {
		void Add(ISimpleMonitoringFolder folder);

		ISimpleMonitoringFolder Get(int folderId);
		ISimpleMonitoringFolder Get(int folderId, bool searchRecursive);
	}
}
