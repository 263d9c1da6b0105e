/*
 * Store of messages held in monitoring folders, keyed by installation and folder id, with items
 * looked up by guid. AddItem registers an EML file, and the reading calls narrow results by
 * permissions and a recipient list. Deliver, Move and Delete act on one item for a user and
 * machine and return a MonitoringFolderActionEnum.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderItems
		{
		/// <summary>
		/// VerifyConnection and Reload take no arguments, so they act on the store as a whole
		/// rather than on one installation.
		/// </summary>
		void VerifyConnection();
		void Reload();
		bool HasInited(int installationId, int monitoringFolderId);
		/// <summary>
		/// Both AddItem overloads return a bool and take the EML file name and guid; the second
		/// also carries sender, recipients and auto-deliver settings.
		/// </summary>
		bool AddItem(int installationId, int monitoringFolderId, string emlFileName, System.Guid guid);
		bool AddItem(int installationId, int monitoringFolderId, QuariTo.Common.IEmailAddress sender, IRecipientList recipients, IMonitoringFolderItemAutoDeliver autoDeliver, string emlFileName, System.Guid guid);
		/// <summary>
		/// ItemCount has eight overloads: the installation alone or with a folder id, each with or
		/// without permissions and a recipient list.
		/// </summary>
		int ItemCount(int installationId);
		int ItemCount(int installationId, IWebManagerUserPermissions permissions);
		int ItemCount(int installationId, IRecipientList recipients);
		int ItemCount(int installationId, IWebManagerUserPermissions permissions, IRecipientList recipients);
		int ItemCount(int installationId, int monitoringFolderId);
		int ItemCount(int installationId, int monitoringFolderId, IWebManagerUserPermissions permissions);
		int ItemCount(int installationId, int monitoringFolderId, IRecipientList recipients);
		int ItemCount(int installationId, int monitoringFolderId, IWebManagerUserPermissions permissions, IRecipientList recipients);
		void SetIsRead(IMonitoringFolderItem mfi);
		byte[] GetMessageContent(IMonitoringFolderItem mfi);
		byte[] GetXmlContent(IMonitoringFolderItem mfi);
		List<IMonitoringFolderItem> CutList(IEnumerable<IMonitoringFolderItem> mfil, int start, int count);
		/// <summary>
		/// Unlike CutList, SortList also needs the installation id as well as the column and
		/// direction.
		/// </summary>
		IEnumerable<IMonitoringFolderItem> SortList(int installationId, IEnumerable<IMonitoringFolderItem> mfil, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		IMonitoringEmailMessage GetMonitoringEmailMessage(IMonitoringFolderItem mfi);
		/// <summary>
		/// This overload parses a raw byte buffer directly, so the content need not come from a
		/// stored item.
		/// </summary>
		IMonitoringEmailMessage GetMonitoringEmailMessage(byte[] buffer);
		IMonitoringFolderItem GetItem(int installationId, System.Guid guid);
		IMonitoringFolderItem GetItem(int installationId, int monitoringFolderId, System.Guid guid);
		IList<IMonitoringFolderItem> Items(int installationId, IWebManagerUserPermissions permissions, IRecipientList userList, int start, int count, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		IList<IMonitoringFolderItem> Items(int installationId, int monitoringFolderId, IWebManagerUserPermissions permissions, IRecipientList userList, int start, int count, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		/// <summary>
		/// This overload takes a list of folder ids in place of a single one.
		/// </summary>
		IList<IMonitoringFolderItem> Items(int installationId, List<int> monitoringFolderList, IWebManagerUserPermissions permissions, IRecipientList userList, int start, int count, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		IList<IMonitoringFolderItem> Search(int installationId, IMonitoringFolderSearchOptions options, IWebManagerUserPermissions permissions, IRecipientList userList, int start, int count, MonitoringFolderItemSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection);
		MonitoringFolderActionEnum Deliver(QuariTo.Common.IUser user, string machine, IMonitoringFolderItem item, bool processRules, bool fromChallengeResponse);
		/// <summary>
		/// Each Deliver, Move and Delete call has a twin taking a recipient list; Deliver also
		/// takes processRules and fromChallengeResponse flags.
		/// </summary>
		MonitoringFolderActionEnum Deliver(QuariTo.Common.IUser user, string machine, IMonitoringFolderItem item, IRecipientList recipients, bool processRules, bool fromChallengeResponse);
		MonitoringFolderActionEnum Move(QuariTo.Common.IUser user, string machine, IMonitoringFolderItem item, int monitoringFolderId);
		MonitoringFolderActionEnum Move(QuariTo.Common.IUser user, string machine, IMonitoringFolderItem item, int monitoringFolderId, IRecipientList recipients);
		MonitoringFolderActionEnum Delete(QuariTo.Common.IUser user, string machine, IMonitoringFolderItem item);
		MonitoringFolderActionEnum Delete(QuariTo.Common.IUser user, string machine, IMonitoringFolderItem item, IRecipientList recipients);
		}
	}
