/*
 * A collection of users that can be enumerated, read by index, looked up by email address, grown
 * from users or plain addresses, filtered by status, copied and turned into a recipient list.
 */
using System.Collections.Generic;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IAlbeNixUserList: IEnumerable<IAlbeNixUser> {
		#region Methods

		IAlbeNixUser GetAt(int index);
		bool TryGet(IEmailAddress emailAddress, out IAlbeNixUser foundUser);

		void Add(IAlbeNixUser user);
		void AddRange(IEnumerable<IAlbeNixUser> list);
		void AddRange(IEnumerable<IEmailAddress> list);
		bool Exists(IAlbeNixUser user);
		/// <summary>
		/// AlbeNixUserStatusEnum's aliases share two values, so for example Blocked and Deleted
		/// select the same users.
		/// </summary>
		IAlbeNixUserList Filter(AlbeNixUserStatusEnum status);

		void Remove(IAlbeNixUser user);
		void Remove(IAlbeNixUserList userList);

		void Clear();

		int Count { get; }

		IAlbeNixUserList Clone();

		IRecipientList ToRecipientList(bool excludeHidden);

		#endregion
	}
}
