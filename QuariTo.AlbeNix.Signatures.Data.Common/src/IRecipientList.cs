/*
 * An enumerable set of email addresses. Addresses can be added, checked, removed and cleared
 * singly or as another list; the set can be formatted into one string in a chosen style, and it
 * can be cloned.
 */
using System.Collections.Generic;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.Common;
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IRecipientList : IEnumerable<IEmailAddress>
    {
        IEmailAddress GetAt(int index);
        void Add(IEmailAddress emailAddress);
        void AddRange(IEnumerable<IEmailAddress> emailAddresses);
        bool Exists(IEmailAddress emailAddress);
        bool Exists(IRecipientList recipientList);
        bool AllExists(IRecipientList recipientList);
        void Remove(IEmailAddress emailAddress);
        void Remove(IRecipientList recipients);
        void Clear();

        int Count
        {
            get;
        }
        string Format(RecipientListTypeEnum type);
        IRecipientList Clone();
    }
}
