/*
 * An enumerable list of email addresses with indexed access, removal, and membership tests for one
 * address, for any address of another list or for all of them.
 */
using System.Collections.Generic;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRecipientList: IEnumerable<IEmailAddress> {
		#region Methods
		IEmailAddress GetAt(int index);

		void Add(IEmailAddress emailAddress);
		void AddRange(IEnumerable<IEmailAddress> emailAddresses);
		bool Exists(IEmailAddress emailAddress);
		bool Exists(IRecipientList recipientList);
		bool AllExists(IRecipientList recipientList);

		void Remove(IEmailAddress emailAddress);
		void Remove(IRecipientList recipients);

		void Clear();

		int Count { get; }

		/// <summary>
		/// Format takes a RecipientListTypeEnum, whose many aliases reduce to three values.
		/// </summary>
		string Format(RecipientListTypeEnum type);

		IRecipientList Clone();
		#endregion
	}
}
