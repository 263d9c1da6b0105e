/*
 * One fork of an email message: a copy of the content bound to a key, a fork type and its own
 * recipients. The fork lives in a parent IEmailMessageForkList and can split off further forks.
 * Content is held as a buffer or a file, with a settable parser for reading and editing it.
 * Anti-spam and antivirus results, history actions, categories, triggered rules and a property bag
 * record how the fork was processed.
 */
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEmailMessageFork
    {
        ProductTypeEnum ProductType { get; }

        MailServerVersionEnum Origin { get; }

        EmailMessageForkTypeEnum Type { get; }

        /// <summary>
        /// Key determines the action taken for the fork, includes:
        /// 
        /// - An action constant (eg. AcceptConstant)
        /// 
        /// - A rule Id prefixed with AcceptRuleIdPrefix (eg. AcceptRuleIdPrefix + rule.Id)
        /// 
        /// - A quarantine action
        /// </summary>
        string Key { get; }

        IAlbeNixUserList Recipients { get; }

        /// <summary>
        /// Pairs with ContentBuffer and ContentFile. The enum has only 0 None, 1 File and 2 Stream,
        /// so Buffer, Db and Memory all read as Stream.
        /// </summary>
        EmailMessageForkContentLocationEnumEx ContentLocation { get; set; }

        byte[] ContentBuffer { get; set; }

        /// <summary>
        /// Read-only here, unlike ContentBuffer, so a file location cannot be assigned through this
        /// interface.
        /// </summary>
        string ContentFile { get; }

        int ContentLength { get; }

        bool ContentModified { get; set; } // whether we have modified content and need to write back out when saving

        void ReloadContentFile();

        void DeleteContent();

        IEmailMessageForkList Parent { get; }

        /// <summary>
        /// The two overloads differ only in taking a recipient list or a single IAlbeNixUser.
        /// </summary>
        IEmailMessageFork Fork(string key, IAlbeNixUserList recipientList, EmailMessageForkTypeEnum type);

        IEmailMessageFork Fork(string key, IAlbeNixUser emailAddress, EmailMessageForkTypeEnum type);

        /// <summary>
        /// IEmailMessageParser is IDisposable and has its own settable Fork, which links back to
        /// this fork.
        /// </summary>
        IEmailMessageParser Parser { get; set; }

        void ReloadParser();

        void SaveToFile(string fileName, IAlbeNixUser sender, bool writePendingId);

        void SaveToFile(string fileName, IAlbeNixUser sender, bool writePendingId, IEnumerable<string> additionalHeaders);

        IProcessDocument ProcessDocument { get; set; }

        /// <summary>
        /// The statuses are settable, but the action and disclaimer id lists have no setters, so
        /// ids are added to the existing lists rather than replaced.
        /// </summary>
        AntiSpamStatusEnum AntiSpamStatus { get; set; }

        List<int> AntiSpamActions { get; }

        AntiVirusStatusEnum AntiVirusStatus { get; set; }

        List<int> AntiVirusActions { get; }

        List<int> AntiVirusDisclaimers { get; }

        /// <summary>
        /// FromAction and ToAction each have a free-text data string beside them.
        /// </summary>
        HistoryFromActionEnum FromAction { get; set; }

        string FromActionData { get; set; }

        HistoryToActionEnum ToAction { get; set; }

        string ToActionData { get; set; }

        string Categories { get; set; }
        
        IRulesTriggeredList RulesTriggered { get; set; }

        /// <summary>
        /// String-keyed bag with no setter, for extra per-fork values.
        /// </summary>
        IDictionary<string, object> Properties { get; }

        bool MoveToFolder { get; set; }

        string MoveToFolderData { get; set; }
    }
}
