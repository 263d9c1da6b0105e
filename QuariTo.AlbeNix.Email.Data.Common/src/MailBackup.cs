/*
 * Holds the settings of one mail backup definition: whether it is enabled, its name and connection
 * string, an auto-delete interval, compression, user scope, and whether conditions and exceptions
 * apply and with which operator. It converts these to and from XML by hand. WriteXml emits one
 * child element per setting. ReadXml walks the children of the current element by name, so they
 * may come in any order, and any setting whose element is absent keeps the value the instance
 * already held. Enums travel as their member names, booleans go through XmlConvert, and the
 * auto-delete interval is a nested TimeSpanEx element handled by XmlSerializer.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Every property is a plain field wrapper with no validation, so null strings and a null
    /// AutoDelete are accepted and kept as given.
    /// </summary>
    [Serializable()]
    public class MailBackup : IMailBackup, IXmlSerializable
    {
        private bool _enable;
        private string _name;
        private string _connectionString;
        private TimeSpanEx _autoDelete;
        private MailBackupCompressionTypeEnum _compression;
        private MailBackupUserScopeEnum _userScope;
        private bool _hasConditions;
        private ConditionOperatorEnum _conditionOperator;
        private bool _hasExceptions;
        private ConditionOperatorEnum _exceptionOperator;

        /// <summary>
        /// Starts as a disabled backup with null name, connection string and AutoDelete,
        /// compression None, scope OnlySelected, and both the condition and exception groups off
        /// with Or; ReadXml then overwrites only what it finds.
        /// </summary>
        public MailBackup() : this(false,null,null,null,MailBackupCompressionTypeEnum.None,MailBackupUserScopeEnum.OnlySelected,false,ConditionOperatorEnum.Or,false,ConditionOperatorEnum.Or)
        {
        }
        public MailBackup(bool enable, string name, string connectionString, TimeSpanEx autoDelete, MailBackupCompressionTypeEnum compression, MailBackupUserScopeEnum userScope,
            bool hasConditions, ConditionOperatorEnum conditionOperator, bool hasExceptions, ConditionOperatorEnum exceptionOperator)
        {
            _enable = enable;
            _name = name;
            _connectionString = connectionString;
            _autoDelete = autoDelete;
            _compression = compression;
            _userScope = userScope;
            _hasConditions = hasConditions;
            _conditionOperator = conditionOperator;
            _hasExceptions = hasExceptions;
            _exceptionOperator = exceptionOperator;
        }
        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }
        public TimeSpanEx AutoDelete
        {
            get
            {
                return _autoDelete;
            }
            set
            {
                _autoDelete = value;
            }
        }

        public MailBackupCompressionTypeEnum Compression
        {
            get
            {
                return _compression;
            }
            set
            {
                _compression = value;
            }
        }

        public MailBackupUserScopeEnum UserScope
        {
            get
            {
                return _userScope;
            }
            set
            {
                _userScope = value;
            }
        }
        public bool HasConditions
        {
            get
            {
                return _hasConditions;
            }
            set
            {
                _hasConditions = value;
            }
        }
        public ConditionOperatorEnum ConditionOperator
        {
            get
            {
                return _conditionOperator;
            }
            set
            {
                _conditionOperator = value;
            }
        }
        public bool HasExceptions
        {
            get
            {
                return _hasExceptions;
            }
            set
            {
                _hasExceptions = value;
            }
        }
        public ConditionOperatorEnum ExceptionOperator
        {
            get
            {
                return _exceptionOperator;
            }
            set
            {
                _exceptionOperator = value;
            }
        }

        #region IXmlSerializable
        /// <summary>
        /// Returns null, so the XML shape is defined solely by ReadXml and WriteXml below.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Nothing is read unless the reader, after MoveToContent skips whitespace and
            // comments, sits on an element; that element is the wrapper whose children carry the
            // settings.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xml = new XmlChunkReader(reader))
                {
                    // Each case consumes its whole element, which leaves the reader on the next
                    // sibling; the loop stops at the wrapper's end tag.
                    while (xml.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (xml.Name)
                        {
                            case "Enable":
                                // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws
                                // FormatException on anything else.
                                _enable = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "Name":
                                _name = xml.ReadElementContentAsString();
                                break;
                            case "ConnectionString":
                                _connectionString = xml.ReadElementContentAsString();
                                break;
                            case "AutoDelete":
                                // The interval is deserialized only when a TimeSpanEx element lies
                                // inside AutoDelete; otherwise _autoDelete keeps its current
                                // value, and ReadEndElement then consumes the AutoDelete closing
                                // tag.
                                if (xml.ReadToDescendant("TimeSpanEx"))
                                {
                                    _autoDelete = (TimeSpanEx)(new XmlSerializer(typeof(TimeSpanEx))).Deserialize(xml);
                                }
                                xml.ReadEndElement();
                                break;
                            case "Compression":
                                // Enum.Parse expects the member name that WriteXml produced with
                                // ToString; matching is case-sensitive, and an unknown name throws
                                // ArgumentException.
                                _compression = (MailBackupCompressionTypeEnum)Enum.Parse(typeof(MailBackupCompressionTypeEnum), xml.ReadElementContentAsString());
                                break;
                            case "UserScope":
                                _userScope = (MailBackupUserScopeEnum)Enum.Parse(typeof(MailBackupUserScopeEnum), xml.ReadElementContentAsString());
                                break;
                            case "HasConditions":
                                _hasConditions = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "ConditionOperator":
                                _conditionOperator = (ConditionOperatorEnum)Enum.Parse(typeof(ConditionOperatorEnum), xml.ReadElementContentAsString());
                                break;
                            case "HasExceptions":
                                _hasExceptions = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "ExceptionOperator":
                                _exceptionOperator = (ConditionOperatorEnum)Enum.Parse(typeof(ConditionOperatorEnum), xml.ReadElementContentAsString());
                                break;
                            default:
                                // Any other element name advances the reader by one node.
                                xml.Read();
                                break;
                        }
                    }
                    // Consumes the wrapper's end tag so the caller's reader continues after this
                    // object.
                    xml.ReadEndElement();
                }
            }
        }
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                // Each element name here must equal a case label in ReadXml, or that value will
                // not load back.
                xml.WriteElementString("Enable", XmlConvert.ToString(Enable));
                xml.WriteElementString("Name", Name);
                xml.WriteElementString("ConnectionString", ConnectionString);
                xml.WriteStartElement("AutoDelete");
                (new XmlSerializer(typeof(TimeSpanEx))).Serialize(xml, this.AutoDelete);
                xml.WriteEndElement();
                xml.WriteElementString("Compression", this.Compression.ToString());
                xml.WriteElementString("UserScope", this.UserScope.ToString());
                xml.WriteElementString("HasConditions", XmlConvert.ToString(HasConditions));
                xml.WriteElementString("ConditionOperator", this.ConditionOperator.ToString());
                xml.WriteElementString("HasExceptions", XmlConvert.ToString(HasExceptions));
                xml.WriteElementString("ExceptionOperator", this.ExceptionOperator.ToString());
            }
        }
        #endregion
    }
}
