/*
 * Enumerable list of message forks, reachable by index, key or fork type. It also offers cloning,
 * removal of forks with no recipients, and bulk deletion of content and release of parsers.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEmailMessageForkList : IEnumerable<IEmailMessageFork>
    {
        int Count { get; }

        void Add(IEmailMessageFork fork);

        bool Exists(EmailMessageForkTypeEnum type);

        bool Exists(string key);

        IEmailMessageFork Get(EmailMessageForkTypeEnum type);

        IEmailMessageFork Get(string key);

        IEmailMessageFork GetAt(int index);

        IEmailMessageForkList Clone();

        void RemoveForksWithNoRecipients();

        void DeleteAllContent();

        void FreeParsers();
    }
}
