/*
 * Builds a serializable record of one message in a monitoring folder from its .eml file and a
 * sibling .pp XML file, and exposes it read-only, with HTML-encoded variants for display. The
 * constructor first runs MonitoringFolderItemConversion.ConvertFiles and, when that returns a
 * document, rewrites the .pp file with it. It then opens the .eml so a message parser can fill the
 * header fields, and scans the .pp XML for the pickup path, the client IP and the rule names.
 * Last, it writes the whole object as a binary ".cache" file next to the .eml through UpdateCache,
 * which callers can run again after changing IsRead or Status. The .pp and .cache paths both come
 * from the .eml name by changing its extension.
 */
using System;
using System.Text;
using System.Xml;
using System.Net;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using File=System.IO.File;
using Directory=System.IO.Directory;
using Path=System.IO.Path;
using FileStream=System.IO.FileStream;
using StreamReader=System.IO.StreamReader;
using FileNotFoundException=System.IO.FileNotFoundException;
using HttpUtility = System.Web.HttpUtility;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// Marked serializable because UpdateCache turns the whole object, including the parser's
    /// address and recipient objects and the lists it holds, into the bytes of the .cache file.
    /// </summary>
    [Serializable]
    public class MonitoringFolderItem : IMonitoringFolderItem, IMonitoringFolderItemWebSafe
    {
        private int _installationId;
        private int _monitoringFolderId;
        private string _monitoringFolderName;
        private string _monitoringFolderFullName;
        private Guid _guid;

        private string _emlFileName;
        /// <summary>
        /// The .eml path with only its extension swapped, so "box\a.eml" gives "box\a.pp".
        /// </summary>
        private string _ppFileName;
        private DateTime _dateSent;
        private DateTime _dateProcessed;
        private IEmailAddress _sender;
        private IRecipientList _recipients;
        private IEmailAddress _from;
        private IRecipientList _to;
        private IRecipientList _cc;
        private string _subject;
        /// <summary>
        /// Whole kilobytes, rounded down but never below 1.
        /// </summary>
        private int _sizeKB;
        private bool _hasAttachments;

        private bool _isRead;

        /// <summary>
        /// Starts false in the constructor and has no setter here; ChallengeResponseSent only reads
        /// it.
        /// </summary>
        private bool _crSent;
        private IMonitoringFolderItemAutoDeliver _autoDeliver;        
        private MonitoringFolderStatusEnum _status;
        private IAttachmentNameList _attachments;
        private IRuleNameList _rules;
        /// <summary>
        /// The ROOT element's pickupPath attribute, or the product's inbound message path when that
        /// attribute is empty; it stays null if the .pp has no ROOT element.
        /// </summary>
        private string _pickupPath;
        /// <summary>
        /// IPAddress.Any means no MESSAGE element gave an ip attribute, and IPAddress.None means
        /// one did but it could not be parsed.
        /// </summary>
        private IPAddress _ipAddress;

        /// <summary>
        /// Short form that passes null for sender, recipients and autoDeliver to the full
        /// constructor.
        /// </summary>
        public MonitoringFolderItem(int installationId, int monitoringFolderId, string monitoringFolderName, string monitoringFolderFullName,
            string emlFileName, Guid guid)
            : this(installationId, monitoringFolderId, monitoringFolderName, monitoringFolderFullName, null, 
            null, null, emlFileName, guid)
	    {
	    }

        /// <summary>
        /// The .eml file must exist and the .pp file must be readable after conversion, or the File
        /// calls throw. The ProductTypeName setting must name a ProductTypeEnum member, or
        /// Enum.Parse throws. Any exception leaves the object unbuilt and writes no .cache file.
        /// </summary>
        public MonitoringFolderItem(int installationId, int monitoringFolderId, string monitoringFolderName, string monitoringFolderFullName,
            IEmailAddress sender, IRecipientList recipients, IMonitoringFolderItemAutoDeliver autoDeliver,
            string emlFileName, Guid guid)
        {
            _installationId = installationId;
            _monitoringFolderId = monitoringFolderId;
            _monitoringFolderName = monitoringFolderName;
            _monitoringFolderFullName = monitoringFolderFullName;
            _guid = guid;

            _emlFileName = emlFileName;
            _ppFileName = Path.ChangeExtension(emlFileName, ".pp");
            _autoDeliver = autoDeliver;
            // Every new item starts as Success; only the Status setter changes it.
            _status = MonitoringFolderStatusEnum.Success;
            _dateProcessed = DateTime.Now;

            // Conversion runs before the .pp is read below, so the XML scan sees the converted
            // document. A null result leaves the existing .pp file as it is.
            IProcessDocument processDocument = MonitoringFolderItemConversion.ConvertFiles(_ppFileName, _emlFileName, true);
            if (processDocument != null)
            {
                processDocument.SaveToFile(_ppFileName);
            }

            using (FileStream fs = File.OpenRead(_emlFileName))
            {
                // The length is cast to int before dividing, so the result is rounded down: a
                // 500-byte file gives 0, which Math.Max raises to 1, and 2600 bytes gives 2.
                _sizeKB = Math.Max((int)fs.Length / 1024, 1);
                // The parser reads the open .eml stream and also receives the sender and
                // recipients handed to the constructor. It is disposed when this block ends, so
                // every header value is copied into fields inside it.
                using (IEmailMessageParser p = EmailMessageParserLoader.LoadMessageParser((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), ProductInformation.GetMailServerVersion((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName)), fs, sender, recipients))
                {
                    _sender = p.Sender;
                    _recipients = p.Recipients;
                    _dateSent = p.DateSent;
                    _from = p.From;
                    _subject = p.Subject;
                    _hasAttachments = p.HasAttachments;
                    _to = p.To;
                    _cc = p.Cc;
                    // Attachments that are themselves email messages are left out. A display name
                    // that occurs twice is added twice.
                    _attachments = new AttachmentNameList();
                    foreach (IEmailAttachment ea in p.Attachments)
                    {
                        if (!ea.IsEmailMessage)
                        {
                            _attachments.Add(ea.DisplayName);
                        }
                    }

                    // Any acts as the marker for "no IP read yet" and gates the MESSAGE branch
                    // below.
                    _ipAddress = IPAddress.Any;                    
                    _pickupPath = null;
                    _rules = new RuleNameList();
                    using (StreamReader sr = File.OpenText(_ppFileName))
                    {

                        using (XmlReader xr = new XmlTextReader(sr) { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null })
                        {
                            // A do/while is used because IsStartElement first calls MoveToContent,
                            // so the first pass already lands on the document's first element
                            // without a prior Read.
                            do
                            {
                                if (xr.IsStartElement("ROOT"))
                                {
                                    _pickupPath = xr.GetAttribute("pickupPath");
                                    // An empty or missing pickupPath attribute falls back to the
                                    // product's inbound message path.
                                    if (String.IsNullOrEmpty(_pickupPath))
                                    {
                                        _pickupPath = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.GetInboundMessagePath);
                                    }
                                }
                                else if (xr.IsStartElement("MESSAGE") && _ipAddress == IPAddress.Any)
                                {
                                    String ipAddress = xr.GetAttribute("ip");
                                    // A present but unparsable ip makes TryParse store null, which
                                    // is then replaced by IPAddress.None.
                                    if (!String.IsNullOrEmpty(ipAddress) && !(IPAddress.TryParse(ipAddress, out _ipAddress)))
                                    {
                                        _ipAddress = IPAddress.None;
                                    }
                                }
                                else if (xr.IsStartElement("RULE"))
                                {                                    
                                    String ruleName = xr.GetAttribute("name");
                                    // A rule named by several RULE elements is added once. RULE
                                    // elements without a name are ignored.
                                    if (!String.IsNullOrEmpty(ruleName) && !_rules.Exists(ruleName))
                                    {
                                        _rules.Add(ruleName);
                                    }
                                }
                            }                            
                            while (xr.Read());
                        }                        
                    }
                    // A copy: IPAddress.Any and None are of a type that Mono can't serialize.
                    _ipAddress = new IPAddress(_ipAddress.GetAddressBytes());
                }                             
            }

            // These are set only after parsing, and UpdateCache runs last, so the .cache file
            // holds the fully built state.
            _isRead = false;
            _crSent = false;
            UpdateCache();
        }

        /// <summary>
        /// Two items are equal when their Guid values match, whatever their other fields hold. Any
        /// IMonitoringFolderItem implementation can match, not only this class.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj != null && obj is IMonitoringFolderItem)
            {
                return Guid.Equals(((IMonitoringFolderItem)obj).Guid);
            }

            return false;
        }

        public int InstallationId
        {
            get
            {
                return _installationId;
            }
        }

        public int MonitoringFolderId
        {
            get
            {
                return _monitoringFolderId;
            }
        }

        public string MonitoringFolderName
        {
            get
            {
                return _monitoringFolderName;
            }
        }

        public string MonitoringFolderFullName
        {
            get
            {
                return _monitoringFolderFullName;
            }
        }

        public String EmlFileName
        {
            get
            {
                return _emlFileName;
            }
        }

        public Guid Guid
        {
	        get 
	        {
		        return _guid;
	        }
        }

        public DateTime DateSent
        {
            get
            {
                return _dateSent;
            }
        }

        public DateTime DateProcessed
        {
            get
            {
                return _dateProcessed;
            }
        }

        public IEmailAddress Sender
        {
            get
            {
                return _sender;
            }
        }

        public IRecipientList Recipients
        {
            get
            {
                return _recipients;
            }
        }

        public IEmailAddress From
        {
            get
            {
                return _from;
            }
        }

        public IRecipientList To
        {
            get
            {
                return _to;
            }
        }

        public IRecipientList Cc
        {
            get
            {
                return _cc;
            }
        }

        public IAttachmentNameList Attachments
        {
            get
            {
                return _attachments;
            }
        }

        public string Subject
        {
            get
            {
                return _subject;
            }
        }

        public int SizeKB
        {
            get
            {
                return _sizeKB;
            }
        }

        public bool HasAttachments
        {
            get
            {
                return _hasAttachments;
            }
        }

        /// <summary>
        /// Setting this changes only the object in memory; the .cache file keeps the old value
        /// until UpdateCache runs.
        /// </summary>
        public bool IsRead
        {
            get
            {
                return _isRead;
            }
            set
            {
                _isRead = value;
            }
        }

        public bool ChallengeResponseSent
        {
            get
            {
                return _crSent;
            }
        }

        /// <summary>
        /// Rewrites the .cache file from the current state by deleting any old file and writing the
        /// serialized bytes. Every exception is swallowed, so if the delete succeeds and the write
        /// fails, no cache file is left.
        /// </summary>
        public void UpdateCache()
        {
            try
            {
                String cacheFileName = Path.ChangeExtension(_emlFileName, ".cache");
                if (File.Exists(cacheFileName))
                {
                    File.Delete(cacheFileName);
                }

                File.WriteAllBytes(cacheFileName, BinarySerialize.ToBuffer(this));
            }
            catch {}
        }

        public IMonitoringFolderItemAutoDeliver AutoDeliver
        {
            get
            {
                return _autoDeliver;
            }
        }

        /// <summary>
        /// Like IsRead, a new value reaches the .cache file only through UpdateCache.
        /// </summary>
        public MonitoringFolderStatusEnum Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public IRuleNameList Rules
        {
            get
            {
                return _rules;
            }
        }

        public String PickupPath
        {
            get
            {
                return _pickupPath;
            }
        }

        public IPAddress IpAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        #region IMonitoringFolderItemWebSafe
        /// <summary>
        /// Returns "" both when no IP was found (Any) and when one was unparsable (None). Equals
        /// compares address values, so this still matches the copied address the constructor
        /// stores.
        /// </summary>
        public String IpAddressWebSafe
        {
            get
            {
                if (!IpAddress.Equals(IPAddress.None) && !IpAddress.Equals(IPAddress.Any))
                {
                    return IpAddress.ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Encodes only the display name, not the address.
        /// </summary>
        public String SenderWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(Sender.DisplayName);
            }
        }

        /// <summary>
        /// The whole list is formatted as display names and then encoded as one string.
        /// </summary>
        public String RecipientsWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(Recipients.Format(RecipientListTypeEnum.DisplayName));
            }
        }

        public String FromWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(From.DisplayName);
            }
        }

        public String ToWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(To.Format(RecipientListTypeEnum.DisplayName));
            }
        }

        public String CcWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(Cc.Format(RecipientListTypeEnum.DisplayName));
            }
        }

        public String SubjectWebSafe
        {
            get
            {
                // A null or "" subject is shown as the localized resource text instead, encoded
                // the same way.
                if (String.IsNullOrEmpty(Subject))
                {
                    return HttpUtility.HtmlEncode(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_NOSUBJECT"));
                }
                return HttpUtility.HtmlEncode(Subject);
            }
        }

        public String MonitoringFolderNameWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(MonitoringFolderName);
            }
        }

        public String MonitoringFolderFullNameWebSafe
        {
            get
            {
                return HttpUtility.HtmlEncode(MonitoringFolderFullName);
            }
        }
        #endregion
    }

}
