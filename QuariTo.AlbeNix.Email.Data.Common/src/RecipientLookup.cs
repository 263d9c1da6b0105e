namespace QuariTo.AlbeNix.Email.Data.Common
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using QuariTo.Common;

    /// <summary>
    /// RecipientLookup
    /// </summary>
    [Serializable]
    public partial class RecipientLookup : IRecipientLookup, IXmlSerializable
    {
        /// <summary>
        /// _guid
        /// </summary>
        private Guid _guid;
        /// <summary>
        /// _type
        /// </summary>
        private RecipientLookupTypeEnum _type;
        /// <summary>
        /// _scope
        /// </summary>
        private RecipientLookupScopeEnum _scope;
        /// <summary>
        /// _enabled
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// _processNext
        /// </summary>
        private bool _processNext;
        /// <summary>
        /// _anyDomain
        /// </summary>
        private bool _anyDomain;
        /// <summary>
        /// _domain
        /// </summary>
        private IFilterExpression _domain;
        /// <summary>
        /// _useDefaultServer
        /// </summary>
        private bool _useDefaultServer;
        /// <summary>
        /// _server
        /// </summary>
        private string _server;
        /// <summary>
        /// _path
        /// </summary>
        private string _path;
        /// <summary>
        /// _credentials
        /// </summary>
        private ICredentials _credentials;
        /// <summary>
        /// _log
        /// </summary>
        private bool _log;
        /// <summary>
        /// _created
        /// </summary>
        private QuariTo.Data.Common.IUserModification _created;
        /// <summary>
        /// _lastModified
        /// </summary>
        private QuariTo.Data.Common.IUserModification _lastModified;

        /// <summary>
        /// Initializes a new instance of the RecipientLookup class
        /// </summary>
        public RecipientLookup()
            : this(Guid.Empty, RecipientLookupTypeEnum.ActiveDirectory, RecipientLookupScopeEnum.OneLevel, false, false, false, null, false, null, null, null, false, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RecipientLookup class
        /// </summary>
        /// <param name="guid">The guid of the RecipientLookup</param>
        /// <param name="type">The type of RecipientLookup</param>
        /// <param name="scope">The scope of the RecipientLookup</param>
        /// <param name="enabled">The enabled/disabled status of the RecipientLookup</param>
        /// <param name="processNext">The process next status of the RecipientLookup</param>
        /// <param name="anyDomain">Whether it will match any domain or only those defined</param>
        /// <param name="domain">The domain of the RecipientLookup</param>
        /// <param name="useDefaultServer">Whether it is using default server or not</param>
        /// <param name="server">The server of the RecipientLookup</param>
        /// <param name="path">The path of the RecipientLookup</param>
        /// <param name="descriptor">The credentials of the RecipientLookup</param>
        /// <param name="log">Whether to log or not</param>
        /// <param name="created">The creator</param>
        /// <param name="lastModified">The last modifier</param>
        public RecipientLookup(Guid guid, RecipientLookupTypeEnum type, RecipientLookupScopeEnum scope, bool enabled, bool processNext, bool anyDomain, IFilterExpression domain, bool useDefaultServer, string server, string path, string descriptor, bool log, QuariTo.Data.Common.IUserModification created, QuariTo.Data.Common.IUserModification lastModified)
        {

            // Fields are stored as given, with no validation. Null domain, server, path and user
            // modifications are all accepted.
            _guid = guid;
            _type = type;
            _scope = scope;
            _enabled = enabled;
            _processNext = processNext;
            _anyDomain = anyDomain;
            _domain = domain;
            _useDefaultServer = useDefaultServer;
            _server = server;
            _path = path;
            // Credentials are built from the descriptor only when one is supplied.
            if (!String.IsNullOrEmpty(descriptor))
            {
                // A descriptor that is null or empty leaves the credentials null, so WriteXml then
                // writes no Credentials element for this lookup.
                _credentials = QuariTo.Common.Credentials.GetCredentials(descriptor);
            }
            _log = log;
            _created = created;
            _lastModified = lastModified;
        }

        /// <summary>
        /// The guid of the RecipientLookup
        /// </summary>
        public Guid Guid
        {
            // Guid has no setter, so a lookup's identity is fixed when it is constructed. The
            // parameterless constructor leaves it as Guid.Empty.
            get
            {
                return _guid;
            }
        }

        /// <summary>
        /// The type of RecipientLookup
        /// </summary>
        public RecipientLookupTypeEnum Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// The scope of the RecipientLookup
        /// </summary>
        public RecipientLookupScopeEnum Scope
        {
            get
            {
                return _scope;
            }
            set
            {
                _scope = value;
            }
        }

        /// <summary>
        /// The enabled/disabled status of the RecipientLookup
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// The process next status of the RecipientLookup
        /// </summary>
        public bool ProcessNext
        {
            get
            {
                return _processNext;
            }
            set
            {
                _processNext = value;
            }
        }

        /// <summary>
        /// Whether it will match any domain or only those defined
        /// </summary>
        public bool AnyDomain
        {
            get
            {
                return _anyDomain;
            }
            set
            {
                _anyDomain = value;
            }
        }

        /// <summary>
        /// The domain of the RecipientLookup
        /// </summary>
        public IFilterExpression Domain
        {
            get
            {
                return _domain;
            }
            set
            {
                _domain = value;
            }
        }

        /// <summary>
        /// The use default server of the RecipientLookup
        /// </summary>
        public bool UseDefaultServer
        {
            get
            {
                return _useDefaultServer;
            }
            set
            {
                _useDefaultServer = value;
            }
        }

        /// <summary>
        /// The server of the RecipientLookup
        /// </summary>
        public string Server
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;
            }
        }

        /// <summary>
        /// The path of the RecipientLookup
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// The credentials of the RecipientLookup
        /// </summary>
        public ICredentials Credentials
        {
            get
            {
                return _credentials;
            }
            set
            {
                _credentials = value;
            }
        }

        /// <summary>
        /// Whether to log or not
        /// </summary>
        public bool Log
        {
            get
            {
                return _log;
            }
            set
            {
                _log = value;
            }
        }

        /// <summary>
        /// The creator
        /// </summary>
        public QuariTo.Data.Common.IUserModification Created
        {
            // Created has no setter, so the creator stays as constructed. Only LastModified can
            // change afterwards.
            get
            {
                return _created;
            }
        }

        /// <summary>
        /// The last modifier
        /// </summary>
        public QuariTo.Data.Common.IUserModification LastModified
        {
            get
            {
                return _lastModified;
            }
            set
            {
                _lastModified = value;
            }
        }

        /// <summary>
        /// GetSchema
        /// </summary>
        /// <returns>Always return null</returns>
        public XmlSchema GetSchema()
        {
            // Returning null from GetSchema is the IXmlSerializable convention when no schema is
            // supplied.
            return null;
        }

        /// <summary>
        /// WriteXml
        /// </summary>
        /// <param name="writer">The XmlWriter object</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AlbeNix.Email.Data.Common.RecipientLookup));

            // Disposing the chunk writer at the end of this block ends the use of the wrapped
            // writer for this object's content.
            using (XmlChunkWriter xmlChunkWriter = new XmlChunkWriter(writer))
            {
                // XmlConvert gives culture-invariant text, so the output is the same on any
                // machine locale. For example, booleans come out as "true" or "false".
                xmlChunkWriter.WriteElementString("Guid", XmlConvert.ToString(this.Guid));

                // The enum is stored by member name, so renaming a RecipientLookupTypeEnum member
                // changes what gets written for existing rules.
                xmlChunkWriter.WriteElementString("Type", this.Type.ToString());

                // Like Type, the scope is written as its enum member name.
                xmlChunkWriter.WriteElementString("Scope", this.Scope.ToString());

                xmlChunkWriter.WriteElementString("Enabled", XmlConvert.ToString(this.Enabled));

                xmlChunkWriter.WriteElementString("ProcessNext", XmlConvert.ToString(this.ProcessNext));

                xmlChunkWriter.WriteElementString("AnyDomain", XmlConvert.ToString(this.AnyDomain));

                // When Domain is null, the Domain element is left out entirely instead of being
                // written empty.
                if (this.Domain != null)
                {
                    xmlChunkWriter.WriteStartElement("Domain");
                    // This serializer is built for the concrete FilterExpression type, so the
                    // Domain value must be an instance that serializer can handle.
                    XmlSerializer xmlSerializerDomain = new XmlSerializer(typeof(QuariTo.Common.FilterExpression));
                    xmlSerializerDomain.Serialize(xmlChunkWriter, this.Domain);
                    xmlChunkWriter.WriteEndElement();
                }

                // The elements are written in a fixed order, and this order is the stored layout
                // of a lookup.
                xmlChunkWriter.WriteElementString("UseDefaultServer", XmlConvert.ToString(this.UseDefaultServer));

                // A null Server or Path still produces an element, written with no content.
                xmlChunkWriter.WriteElementString("Server", this.Server);

                xmlChunkWriter.WriteElementString("Path", this.Path);

                // When Credentials is null, the Credentials element is left out, just as with
                // Domain.
                if (this.Credentials != null)
                {
                    xmlChunkWriter.WriteStartElement("Credentials");
                    // This serializer is bound to the concrete Credentials class, so the
                    // ICredentials value must be that class or one it can serialize.
                    XmlSerializer xmlSerializerCredentials = new XmlSerializer(typeof(QuariTo.Common.Credentials));
                    xmlSerializerCredentials.Serialize(xmlChunkWriter, this.Credentials);
                    xmlChunkWriter.WriteEndElement();
                }

                xmlChunkWriter.WriteElementString("Log", XmlConvert.ToString(this.Log));

                // Created and LastModified are always written, whether or not they are set, each
                // wrapped in its own element.
                xmlChunkWriter.WriteStartElement("Created");
                // This serializer is bound to the concrete UserModification class, so Created must
                // be an instance it can serialize.
                XmlSerializer xmlSerializerCreated = new XmlSerializer(typeof(UserModification));
                xmlSerializerCreated.Serialize(xmlChunkWriter, this.Created);
                xmlChunkWriter.WriteEndElement();

                xmlChunkWriter.WriteStartElement("LastModified");
                // LastModified is bound to the same concrete UserModification class as Created.
                XmlSerializer xmlSerializerLastModified = new XmlSerializer(typeof(UserModification));
                xmlSerializerLastModified.Serialize(xmlChunkWriter, this.LastModified);
                xmlChunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// the FindRecipientLookup class
        /// </summary>
        [Serializable]
        public class FindRecipientLookup
        {
            /// <summary>
            /// _findGuid
            /// </summary>
            private Guid _findGuid;
            /// <summary>
            /// Initializes a new instance of the FindRecipientLookup class
            /// </summary>
            /// <param name="findGuid">The Guid to find</param>
            public FindRecipientLookup(Guid findGuid)
            {
                // The Guid to match is captured once here, and every call to the predicate
                // compares against it.
                _findGuid = findGuid;
            }

            /// <summary>
            /// FindRecipientLookupPredicate
            /// </summary>
            /// <param name="rl">The IRecipientLookup to test</param>
            /// <returns>Whether there is a match</returns>
            public bool FindRecipientLookupPredicate(IRecipientLookup rl)
            {
                // Matching uses the Guid alone. Every lookup built with the parameterless
                // constructor has Guid.Empty, so they all match a search for Guid.Empty, and a
                // list search returns the first of them.
                return rl.Guid.Equals(_findGuid);
            }
        }
    }
}
