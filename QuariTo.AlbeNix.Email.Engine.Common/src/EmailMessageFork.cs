using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// One copy of a message for a subset of its recipients, holding its content in memory or in a
    /// temp file plus its own scan status and actions. The parser and triggered rules are not
    /// serialized, and the parser is rebuilt on first use.
    /// </summary>
    [Serializable()]
    public class EmailMessageFork : Data.Common.IEmailMessageFork, QuariTo.Common.IDebugInformation
    {
        private QuariTo.Common.ProductTypeEnum _product;
        private Email.Common.MailServerVersionEnum _origin;
        private Data.Common.IEmailMessageForkList _parent;
        private Data.Common.EmailMessageForkTypeEnum _type;
        private string _key;
        private Data.Common.IAlbeNixUserList _recipients;
        private int _contentLength;
        private byte[] _content;
        private string _contentFile;
        [NonSerialized()]
        private Data.Common.IEmailMessageParser _parser;
        private Data.Common.AntiSpamStatusEnum _antiSpamStatus;
        private List<int> _antiSpamActions;
        private Data.Common.AntiVirusStatusEnum _antiVirusStatus;
        private List<int> _antiVirusActions;
        private List<int> _antiVirusDisclaimers;
        private Data.Common.HistoryFromActionEnum _fromAction;
        private string _fromActionData;
        private Data.Common.HistoryToActionEnum _toAction;
        private string _toActionData;
        private string _categories;
        private IDictionary<string, Object> _properties;
        private Data.Common.IProcessDocument _processDocument;
        private bool _moveToFolder;
        private string _moveToFolderData;
        private bool _contentModified;
        private Data.Common.EmailMessageForkContentLocationEnumEx _contentLocation;
        [NonSerialized()]
        private Data.Common.IRulesTriggeredList _rulesTriggered;

        /// <summary>
        /// Starts with an empty recipient list; recipients are expected to be added later, for
        /// example by Fork.
        /// </summary>
        /// <summary>A fork with no content yet (a notification the caller fills through its parser).</summary>
        public EmailMessageFork(QuariTo.Common.ProductTypeEnum product, Email.Common.MailServerVersionEnum origin, Data.Common.IEmailMessageForkList parent, Data.Common.EmailMessageForkTypeEnum type, String key, Data.Common.EmailMessageForkContentLocationEnumEx contentLocation)
            : this(product, origin, parent, type, key, contentLocation, null, null)
        {
        }
        public EmailMessageFork(QuariTo.Common.ProductTypeEnum product, Email.Common.MailServerVersionEnum origin, Data.Common.IEmailMessageForkList parent, Data.Common.EmailMessageForkTypeEnum type, String key, Data.Common.EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, Data.Common.IProcessDocument pd)
            : this(product, origin, parent, type, key, new Data.Common.AlbeNixUserList(), contentLocation, content, pd)
        {
        }
        public EmailMessageFork(QuariTo.Common.ProductTypeEnum product, Email.Common.MailServerVersionEnum origin, Data.Common.IEmailMessageForkList parent, Data.Common.EmailMessageForkTypeEnum type, String key, Data.Common.IAlbeNixUserList recipients, Data.Common.EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, Data.Common.IProcessDocument pd)
        {
            _product = product;
            _origin = origin;
            _parent = parent;
            _type = type;
            _key = key;
            _recipients = recipients;
            _contentLocation = contentLocation;
            // The length is captured once here and never updated, so it still reflects the
            // original content after ContentBuffer is replaced.
            _contentLength = ((content != null) ? content.Length : 0);
            // Every fork gets a fresh GUID-named .eml path under the temp root, even when the
            // content is kept in memory, because ContentFile may write the buffer out there later.
            _contentFile = Path.Combine(Email.Common.ProductInformation.GetPath(product, Email.Common.AlbeNixPathEnum.TempRoot), String.Format("{0}.eml", Guid.NewGuid()));

            switch (_contentLocation)
            {
                case Data.Common.EmailMessageForkContentLocationEnumEx.File:
                    if (content != null)
                    {
                        if (File.Exists(_contentFile))
                        {
                            File.Delete(_contentFile);
                        }
                        File.WriteAllBytes(_contentFile, content);
                    }
                    break;
                case Data.Common.EmailMessageForkContentLocationEnumEx.Buffer:
                    _content = content;
                    break;
            }

            _antiSpamStatus = Data.Common.AntiSpamStatusEnum.NotProcessed;
            _antiSpamActions = new List<int>();
            _antiVirusStatus = Data.Common.AntiVirusStatusEnum.NotProcessed;
            _antiVirusActions = new List<int>();
            _antiVirusDisclaimers = new List<int>();
            _fromAction = Data.Common.HistoryFromActionEnum.None;
            _fromActionData = null;
            _toAction = Data.Common.HistoryToActionEnum.None;
            _toActionData = null;
            _categories = null;
            _rulesTriggered = new RulesTriggeredList();
            _properties = new Dictionary<string, Object>();
            _processDocument = pd;
            _moveToFolder = false;
            _moveToFolderData = "";
            _contentModified = false;

            // Make sure to add ourselves to the Parent
            _parent.Add(this);
        }

        #region Public Properties

        public Data.Common.EmailMessageForkTypeEnum Type
        {
            get { return _type; }
        }
        public QuariTo.Common.ProductTypeEnum ProductType
        {
            get { return _product; }
        }
        public Email.Common.MailServerVersionEnum Origin
        {
            get { return _origin; }
        }
        public String Key
        {
            get { return _key; }
        }
        public Data.Common.IAlbeNixUserList Recipients
        {
            get { return _recipients; }
        }
        /// <summary>
        /// Changing this does not move existing content. Switching from Buffer to File makes
        /// ContentBuffer read a file that may not exist.
        /// </summary>
        public Data.Common.EmailMessageForkContentLocationEnumEx ContentLocation
        {
            get { return _contentLocation; }
            set { _contentLocation = value; }
        }
        public byte[] ContentBuffer
        {
            get
            {
                switch (ContentLocation)
                {
                    case Data.Common.EmailMessageForkContentLocationEnumEx.File:
                        // In File mode every read goes back to disk and returns a new array.
                        return File.ReadAllBytes(_contentFile);
                    case Data.Common.EmailMessageForkContentLocationEnumEx.Buffer:
                        return _content;
                }
                // Any other location value yields null, and SaveToFile would then fail on
                // buffer.Length.
                return null;
            }
            set
            {
                switch (ContentLocation)
                {
                    case Data.Common.EmailMessageForkContentLocationEnumEx.File:
                        if (File.Exists(_contentFile))
                        {
                            File.Delete(_contentFile);
                        }
                        File.WriteAllBytes(_contentFile, value); 
                        break;
                    case Data.Common.EmailMessageForkContentLocationEnumEx.Buffer:
                        _content = value;
                        break;

                }
            }
        }
        /// <summary>
        /// In Buffer mode every call rewrites the temp file from the current buffer, or writes an
        /// empty file when the buffer is null, so callers always get a file that matches memory.
        /// </summary>
        public String ContentFile
        {
            get
            {
                switch (_contentLocation)
                {
                    case Data.Common.EmailMessageForkContentLocationEnumEx.File:
                        return _contentFile;
                    case Data.Common.EmailMessageForkContentLocationEnumEx.Buffer:
                        if (File.Exists(_contentFile))
                        {
                            File.Delete(_contentFile);
                        }
                        File.WriteAllBytes(_contentFile, (_content != null ? _content : new byte[] { })); 
                        return _contentFile;
                }
                return null;
            }
        }
        /// <summary>
        /// Pulls back edits that external code made to the file handed out by ContentFile, then
        /// removes the temp file. It does nothing in File mode.
        /// </summary>
        public void ReloadContentFile()
        {
            if ((ContentLocation == Data.Common.EmailMessageForkContentLocationEnumEx.Buffer) && (File.Exists(_contentFile)))
            {
                _content = File.ReadAllBytes(_contentFile);
                DeleteContent();
            }
        }
        public int ContentLength
        {
            get { return _contentLength; }
        }
        public void DeleteContent()
        {
            if (File.Exists(_contentFile))
            {
                File.Delete(_contentFile);
            }
        }
        public bool ContentModified 
        {
            get { return _contentModified; }
            set { _contentModified = value; }
        }
        public Data.Common.IEmailMessageForkList Parent
        {
            get { return _parent; }
        }
        /// <summary>
        /// If the key already exists, the recipients move to that fork. Only one Attachments fork
        /// is ever kept per parent, whatever key is passed. Otherwise the content and process
        /// document are cloned so the forks can change independently.
        /// </summary>
        public Data.Common.IEmailMessageFork Fork(String key, Data.Common.IAlbeNixUserList recipientList, Data.Common.EmailMessageForkTypeEnum type)
        {
            Data.Common.IEmailMessageFork messageFork = null;
            if ((type == Data.Common.EmailMessageForkTypeEnum.Attachments) && ((messageFork = _parent.Get(Data.Common.EmailMessageForkTypeEnum.Attachments)) != null))
            { // attachment already exists; no need to create a new one
            }
            else if (_parent.Exists(key))
            {
                messageFork = _parent.Get(key);
            }
            else
            {
                // ContentBuffer must be non-null here; the process document is cloned through the
                // lazy property, so it is never null.
                messageFork = new EmailMessageFork(_product, _origin, _parent, type, key, _contentLocation, (byte[])ContentBuffer.Clone(), (Data.Common.IProcessDocument)ProcessDocument.Clone());
            }
            // Moving a recipient to the fork this method was called on removes it and then adds it
            // back, so that is a no-op in effect.
            foreach (Data.Common.IAlbeNixUser recipient in recipientList)
            {
                // remove recipients from this fork
                if (this._recipients.Exists(recipient)) { _recipients.Remove(recipient); }
                // add recipients to the new fork
                messageFork.Recipients.Add(recipient);
            }

            if (_parent != null)
            {
                // Runs after the moves, so this fork is dropped from the parent if it gave away
                // all its recipients.
                _parent.RemoveForksWithNoRecipients();
            }

            return messageFork;
        }
        public Data.Common.IEmailMessageFork Fork(String key, Data.Common.IAlbeNixUser emailAddress, Data.Common.EmailMessageForkTypeEnum type)
        {
            Data.Common.IAlbeNixUserList addresses = new Data.Common.AlbeNixUserList();
            addresses.Add(emailAddress);
            return this.Fork(key, addresses, type);
        }
        public void SaveToFile(String fileName, Data.Common.IAlbeNixUser sender, bool writePendingId)
        {
            this.SaveToFile(fileName, sender, writePendingId, new List<String>());
        }
        public void SaveToFile(String fileName, Data.Common.IAlbeNixUser sender, bool writePendingId, IEnumerable<String> additionalHeaders)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            using (Stream fileStream = File.OpenWrite(fileName))
            {
                Int32 length = 0;
                byte[] buffer = null;

                // A postmaster sender is written as the null reverse path "<>".
                buffer = Encoding.ASCII.GetBytes(String.Format("X-sender:{0}\r\n", (sender.EmailAddress.IsPostmaster ? "<>" : sender.EmailAddress.Address)));
                fileStream.Write(buffer, 0, buffer.Length);
                length += buffer.Length;

                foreach (Data.Common.IAlbeNixUser recipient in _recipients)
                {
                    // Only recipients whose status is not Routable are written as receivers.
                    if (recipient.Status != Data.Common.AlbeNixUserStatusEnum.Routable)
                    {
                        buffer = Encoding.ASCII.GetBytes(String.Format("X-receiver:{0}\r\n", recipient.EmailAddress.Address));
                        fileStream.Write(buffer, 0, buffer.Length);
                        length += buffer.Length;
                    }
                }

                buffer = Encoding.ASCII.GetBytes(String.Format("X-EndOfInjectedXHeaders:{0}\r\n", length));
                fileStream.Write(buffer, 0, buffer.Length);

                if (writePendingId)
                {
                    // The pending id is the target file name without its extension.
                    buffer = Encoding.ASCII.GetBytes(String.Format("X-pp-pending:{0}\r\n", Path.GetFileNameWithoutExtension(fileName)));
                    fileStream.Write(buffer, 0, buffer.Length);
                }

                foreach (String h in additionalHeaders)
                {
                    buffer = Encoding.ASCII.GetBytes(String.Format("{0}\r\n", h));
                    fileStream.Write(buffer, 0, buffer.Length);
                }

                buffer = ContentBuffer;
                fileStream.Write(buffer, 0, buffer.Length);

                fileStream.Flush();
            }
        }
        public Data.Common.IEmailMessageParser Parser
        {
            get
            {
                if (_parser == null)
                {
                    _parser = EmailMessageParserLoader.LoadMessageParser(_product, _origin, this);
                }
                return _parser;
            }
            set
            {
                _parser = value;
            }
        }
        /// <summary>
        /// Disposes the cached parser so the next Parser access builds a new one from the current
        /// content.
        /// </summary>
        public void ReloadParser()
        {
            if (_parser != null)
            {
                _parser.Dispose();
            }
            _parser = null;
        }
        public Data.Common.AntiSpamStatusEnum AntiSpamStatus
        {
            get { return _antiSpamStatus; }
            set { _antiSpamStatus = value; }
        }
        public List<Int32> AntiSpamActions
        {
            get { return _antiSpamActions; }
        }
        public Data.Common.AntiVirusStatusEnum AntiVirusStatus
        {
            get { return _antiVirusStatus; }
            set { _antiVirusStatus = value; }
        }
        public List<Int32> AntiVirusActions
        {
            get { return _antiVirusActions; }
        }
        public List<Int32> AntiVirusDisclaimers
        {
            get { return _antiVirusDisclaimers; }
        }
        public Data.Common.HistoryFromActionEnum FromAction
        {
            get { return _fromAction; }
            set { _fromAction = value; }
        }
        public String FromActionData
        {
            get { return _fromActionData; }
            set { _fromActionData = value; }
        }
        public Data.Common.HistoryToActionEnum ToAction
        {
            get { return _toAction; }
            set { _toAction = value; }
        }
        public String ToActionData
        {
            get { return _toActionData; }
            set { _toActionData = value; }
        }
        public String Categories
        {
            get { return _categories; }
            set { _categories = value; }
        }
        public Data.Common.IRulesTriggeredList RulesTriggered
        {
            get { return _rulesTriggered; }
            set { _rulesTriggered = value; }
        }
        public IDictionary<String, Object> Properties { get { return _properties; } }
        /// <summary>
        /// Created lazily so callers never get null, including after deserialization or a null set.
        /// </summary>
        public Data.Common.IProcessDocument ProcessDocument
        { 
            get 
            {
                if (_processDocument == null)
                {
                    _processDocument = new ProcessDocument();
                }
                return _processDocument; 
            }
            set { _processDocument = value; }
        }
        public bool MoveToFolder
        {
            get { return _moveToFolder; }
            set { _moveToFolder = value; }
        }
        public String MoveToFolderData
        {
            get { return _moveToFolderData; }
            set { _moveToFolderData = value; }
        }
        #endregion
        #region Debug Information
        public String DumpObjectProperties()
        {
            // Parent is excluded from the dump because it holds this fork, which would recurse.
            return QuariTo.Common.DebugInformation.DumpObjectProperties(this, typeof(EmailMessageFork), new List<String>(new String[] { "Parent" }));
        }
        #endregion
    }
}
