// Types of the Exchange Web Services schema (types.xsd) used by this library's requests.
using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace QuariTo.Exchange.EWS
{
    public enum ExchangeVersionType { Exchange2007, Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2 }

    [XmlType(Namespace = Ns.T), XmlRoot(Namespace = Ns.T, IsNullable = false)]
    public class RequestServerVersion : SoapHeader
    {
        [XmlAttribute] public ExchangeVersionType Version;
    }

    [XmlType(Namespace = Ns.T), XmlRoot("ExchangeImpersonation", Namespace = Ns.T, IsNullable = false)]
    public class ExchangeImpersonationType : SoapHeader
    {
        public ConnectingSIDType ConnectingSID;
    }

    [XmlType(Namespace = Ns.T)]
    public class ConnectingSIDType
    {
        [XmlElement("PrimarySmtpAddress", typeof(string)), XmlElement("PrincipalName", typeof(string)),
         XmlElement("SID", typeof(string)), XmlElement("SmtpAddress", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
    }

    [XmlType(Namespace = Ns.T, IncludeInSchema = false)]
    public enum ItemChoiceType { PrimarySmtpAddress, PrincipalName, SID, SmtpAddress }

    public enum DefaultShapeNamesType { IdOnly, Default, AllProperties }
    public enum ItemQueryTraversalType { Shallow, SoftDeleted, Associated }
    public enum FolderQueryTraversalType { Shallow, Deep, SoftDeleted }
    public enum DistinguishedFolderIdNameType { calendar, contacts, deleteditems, drafts, inbox, journal, notes, outbox, sentitems, tasks, msgfolderroot, publicfoldersroot, root, junkemail, searchfolders, voicemail }
    public enum MapiPropertyTypeType { Binary, Boolean, Integer, Long, String, SystemTime, Double, Short }
    public enum MessageDispositionType { SaveOnly, SendOnly, SendAndSaveCopy }
    public enum ConflictResolutionType { NeverOverwrite, AutoResolve, AlwaysOverwrite }
    public enum BodyTypeType { HTML, Text }
    public enum SensitivityChoicesType { Normal, Personal, Private, Confidential }
    public enum ResponseClassType { Success, Warning, Error }
    public enum ContainmentModeType { FullString, Prefixed, Substring, PrefixOnWords, ExactPhrase }
    public enum ContainmentComparisonType { Exact, IgnoreCase, IgnoreNonSpacingCharacters, Loose, IgnoreCaseAndNonSpacingCharacters, LooseAndIgnoreCase, LooseAndIgnoreNonSpace, LooseAndIgnoreCaseAndIgnoreNonSpace }
    public enum UserConfigurationDictionaryObjectTypesType { DateTime, Boolean, Byte, String, Integer32, UnsignedInteger32, Integer64, UnsignedInteger64, StringArray, ByteArray }

    [Flags]
    public enum UserConfigurationPropertyType { Id = 1, Dictionary = 2, XmlData = 4, BinaryData = 8, All = 16 }

    public enum UnindexedFieldURIType
    {
        [XmlEnum("folder:DisplayName")] folderDisplayName,
        [XmlEnum("item:MimeContent")] itemMimeContent,
        [XmlEnum("item:Subject")] itemSubject,
        [XmlEnum("item:DateTimeSent")] itemDateTimeSent,
        [XmlEnum("message:ConversationIndex")] messageConversationIndex,
        [XmlEnum("message:ConversationTopic")] messageConversationTopic,
        [XmlEnum("message:InternetMessageId")] messageInternetMessageId,
    }

    [XmlType(Namespace = Ns.M)]
    public enum ResponseCodeType
    {
        NoError, ErrorAccessDenied, ErrorCannotCreateFolder, ErrorConnectionFailed, ErrorCorruptData, ErrorCreateItemAccessDenied,
        ErrorFolderExists, ErrorFolderNotFound, ErrorImpersonateUserDenied, ErrorImpersonationDenied, ErrorImpersonationFailed,
        ErrorInternalServerError, ErrorInvalidChangeKey, ErrorInvalidExtendedProperty, ErrorInvalidIdMalformed, ErrorInvalidRequest,
        ErrorInvalidSid, ErrorInvalidSmtpAddress, ErrorItemCorrupt, ErrorItemNotFound, ErrorItemSave, ErrorMailboxMoveInProgress,
        ErrorMailboxStoreUnavailable, ErrorMimeContentConversionFailed, ErrorNonExistentMailbox, ErrorQuotaExceeded,
        ErrorSchemaValidation, ErrorServerBusy, ErrorTimeoutExpired
    }

    // Ids and paths

    [XmlInclude(typeof(FolderIdType)), XmlInclude(typeof(DistinguishedFolderIdType)), XmlType(Namespace = Ns.T)]
    public abstract class BaseFolderIdType { }

    [XmlType(Namespace = Ns.T)]
    public class FolderIdType : BaseFolderIdType
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string ChangeKey;
    }

    [XmlType(Namespace = Ns.T)]
    public class DistinguishedFolderIdType : BaseFolderIdType
    {
        public EmailAddressType Mailbox;
        [XmlAttribute] public DistinguishedFolderIdNameType Id;
        [XmlAttribute] public string ChangeKey;
    }

    [XmlType(Namespace = Ns.T)]
    public class TargetFolderIdType
    {
        [XmlElement("DistinguishedFolderId", typeof(DistinguishedFolderIdType)), XmlElement("FolderId", typeof(FolderIdType))]
        public BaseFolderIdType Item;
    }

    [XmlInclude(typeof(ItemIdType)), XmlInclude(typeof(AttachmentIdType)), XmlType(Namespace = Ns.T)]
    public abstract class BaseItemIdType { }

    [XmlType(Namespace = Ns.T)]
    public class ItemIdType : BaseItemIdType
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string ChangeKey;
    }

    [XmlType(Namespace = Ns.T)]
    public class AttachmentIdType : BaseItemIdType
    {
        [XmlAttribute] public string Id;
        [XmlAttribute] public string RootItemId;
        [XmlAttribute] public string RootItemChangeKey;
    }

    [XmlInclude(typeof(PathToUnindexedFieldType)), XmlInclude(typeof(PathToExtendedFieldType)), XmlType(Namespace = Ns.T)]
    public abstract class BasePathToElementType { }

    [XmlType(Namespace = Ns.T)]
    public class PathToUnindexedFieldType : BasePathToElementType
    {
        [XmlAttribute] public UnindexedFieldURIType FieldURI;
    }

    [XmlType(Namespace = Ns.T)]
    public class PathToExtendedFieldType : BasePathToElementType
    {
        [XmlAttribute] public string PropertySetId;
        [XmlAttribute] public string PropertyTag;
        [XmlAttribute] public string PropertyName;
        [XmlAttribute] public MapiPropertyTypeType PropertyType;
    }

    [XmlType(Namespace = Ns.T)]
    public class ItemResponseShapeType
    {
        public DefaultShapeNamesType BaseShape;
        [XmlArrayItem("FieldURI", typeof(PathToUnindexedFieldType), IsNullable = false), XmlArrayItem("ExtendedFieldURI", typeof(PathToExtendedFieldType), IsNullable = false)]
        public BasePathToElementType[] AdditionalProperties;
    }

    [XmlType(Namespace = Ns.T)]
    public class FolderResponseShapeType
    {
        public DefaultShapeNamesType BaseShape;
        [XmlArrayItem("FieldURI", typeof(PathToUnindexedFieldType), IsNullable = false), XmlArrayItem("ExtendedFieldURI", typeof(PathToExtendedFieldType), IsNullable = false)]
        public BasePathToElementType[] AdditionalProperties;
    }

    // Restrictions

    [XmlType(Namespace = Ns.T)]
    public class RestrictionType
    {
        [XmlElement("And", typeof(AndType)), XmlElement("Contains", typeof(ContainsExpressionType)), XmlElement("IsEqualTo", typeof(IsEqualToType)),
         XmlElement("IsGreaterThanOrEqualTo", typeof(IsGreaterThanOrEqualToType))]
        public SearchExpressionType Item;
    }

    [XmlInclude(typeof(AndType)), XmlInclude(typeof(ContainsExpressionType)), XmlInclude(typeof(IsEqualToType)), XmlInclude(typeof(IsGreaterThanOrEqualToType)), XmlType(Namespace = Ns.T)]
    public abstract class SearchExpressionType { }

    [XmlType(Namespace = Ns.T)]
    public abstract class TwoOperandExpressionType : SearchExpressionType
    {
        [XmlElement("FieldURI", typeof(PathToUnindexedFieldType)), XmlElement("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
        public BasePathToElementType Item;
        public FieldURIOrConstantType FieldURIOrConstant;
    }

    [XmlType(Namespace = Ns.T)] public class IsEqualToType : TwoOperandExpressionType { }
    [XmlType(Namespace = Ns.T)] public class IsGreaterThanOrEqualToType : TwoOperandExpressionType { }

    [XmlType(Namespace = Ns.T)]
    public class AndType : SearchExpressionType
    {
        [XmlElement("And", typeof(AndType)), XmlElement("Contains", typeof(ContainsExpressionType)), XmlElement("IsEqualTo", typeof(IsEqualToType)),
         XmlElement("IsGreaterThanOrEqualTo", typeof(IsGreaterThanOrEqualToType))]
        public SearchExpressionType[] Items;
    }

    [XmlType(Namespace = Ns.T)]
    public class ContainsExpressionType : SearchExpressionType
    {
        [XmlElement("FieldURI", typeof(PathToUnindexedFieldType)), XmlElement("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
        public BasePathToElementType Item;
        public ConstantValueType Constant;
        [XmlAttribute] public ContainmentModeType ContainmentMode;
        [XmlIgnore] public bool ContainmentModeSpecified;
        [XmlAttribute] public ContainmentComparisonType ContainmentComparison;
        [XmlIgnore] public bool ContainmentComparisonSpecified;
    }

    [XmlType(Namespace = Ns.T)]
    public class FieldURIOrConstantType
    {
        [XmlElement("Constant", typeof(ConstantValueType)), XmlElement("FieldURI", typeof(PathToUnindexedFieldType)), XmlElement("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
        public object Item;
    }

    [XmlType(Namespace = Ns.T)]
    public class ConstantValueType
    {
        [XmlAttribute] public string Value;
    }

    // Items, folders, attachments

    [XmlType(Namespace = Ns.T)]
    public class EmailAddressType
    {
        public string Name;
        public string EmailAddress;
        public string RoutingType;
    }

    [XmlType(Namespace = Ns.T)]
    public class SingleRecipientType
    {
        [XmlElement("Mailbox")] public EmailAddressType Item;
    }

    [XmlType(Namespace = Ns.T)]
    public class MimeContentType
    {
        [XmlAttribute] public string CharacterSet;
        [XmlText] public string Value;
    }

    [XmlType(Namespace = Ns.T)]
    public class BodyType
    {
        [XmlAttribute("BodyType")] public BodyTypeType BodyType1;
        [XmlText] public string Value;
    }

    [XmlType(Namespace = Ns.T)]
    public class ExtendedPropertyType
    {
        public PathToExtendedFieldType ExtendedFieldURI;
        [XmlElement("Value")] public object Item;
    }

    [XmlInclude(typeof(MessageType)), XmlType(Namespace = Ns.T)]
    public class ItemType
    {
        public MimeContentType MimeContent;
        public ItemIdType ItemId;
        public FolderIdType ParentFolderId;
        public string ItemClass;
        public string Subject;
        public SensitivityChoicesType Sensitivity;
        [XmlIgnore] public bool SensitivitySpecified;
        public BodyType Body;
        public DateTime DateTimeSent;
        [XmlIgnore] public bool DateTimeSentSpecified;
        [XmlElement("ExtendedProperty")] public ExtendedPropertyType[] ExtendedProperty;
    }

    [XmlType(Namespace = Ns.T)]
    public class MessageType : ItemType
    {
        public SingleRecipientType Sender;
        [XmlArrayItem("Mailbox", IsNullable = false)] public EmailAddressType[] ToRecipients;
        [XmlArrayItem("Mailbox", IsNullable = false)] public EmailAddressType[] CcRecipients;
        [XmlArrayItem("Mailbox", IsNullable = false)] public EmailAddressType[] BccRecipients;
        public SingleRecipientType From;
        public string InternetMessageId;
        public bool IsRead;
        [XmlIgnore] public bool IsReadSpecified;
    }

    [XmlType(Namespace = Ns.T)]
    public class ArrayOfRealItemsType
    {
        [XmlElement("Item", typeof(ItemType)), XmlElement("Message", typeof(MessageType))]
        public ItemType[] Items;
    }

    [XmlType(Namespace = Ns.T)]
    public class NonEmptyArrayOfAllItemsType
    {
        [XmlElement("Item", typeof(ItemType)), XmlElement("Message", typeof(MessageType))]
        public ItemType[] Items;
    }

    [XmlInclude(typeof(FolderType)), XmlType(Namespace = Ns.T)]
    public class BaseFolderType
    {
        public FolderIdType FolderId;
        public FolderIdType ParentFolderId;
        public string FolderClass;
        public string DisplayName;
    }

    [XmlType(Namespace = Ns.T)]
    public class FolderType : BaseFolderType
    {
        public int UnreadCount;
        [XmlIgnore] public bool UnreadCountSpecified;
    }

    [XmlType(Namespace = Ns.T)]
    public class FindItemParentType
    {
        [XmlElement("Items", typeof(ArrayOfRealItemsType))] public object Item;
        [XmlAttribute] public bool IncludesLastItemInRange;
    }

    [XmlType(Namespace = Ns.T)]
    public class FindFolderParentType
    {
        [XmlArrayItem("Folder", typeof(FolderType), IsNullable = false)] public BaseFolderType[] Folders;
        [XmlAttribute] public bool IncludesLastItemInRange;
    }

    [XmlInclude(typeof(FileAttachmentType)), XmlType(Namespace = Ns.T)]
    public class AttachmentType
    {
        public AttachmentIdType AttachmentId;
        public string Name;
        public string ContentType;
    }

    [XmlType(Namespace = Ns.T)]
    public class FileAttachmentType : AttachmentType
    {
        [XmlElement(DataType = "base64Binary")] public byte[] Content;
    }

    [XmlType(Namespace = Ns.T)]
    public class ItemChangeType
    {
        [XmlElement("ItemId", typeof(ItemIdType))] public BaseItemIdType Item;
        [XmlArrayItem("SetItemField", typeof(SetItemFieldType), IsNullable = false)] public ItemChangeDescriptionType[] Updates;
    }

    [XmlInclude(typeof(SetItemFieldType)), XmlType(Namespace = Ns.T)]
    public abstract class ItemChangeDescriptionType
    {
        [XmlElement("FieldURI", typeof(PathToUnindexedFieldType)), XmlElement("ExtendedFieldURI", typeof(PathToExtendedFieldType))]
        public BasePathToElementType Item;
    }

    [XmlType(Namespace = Ns.T)]
    public class SetItemFieldType : ItemChangeDescriptionType
    {
        [XmlElement("Item", typeof(ItemType)), XmlElement("Message", typeof(MessageType))] public ItemType Item1;
    }

    [XmlType(Namespace = Ns.T)]
    public class SyncFolderItemsCreateOrUpdateType
    {
        [XmlElement("Item", typeof(ItemType)), XmlElement("Message", typeof(MessageType))] public ItemType Item;
    }

    [XmlType(Namespace = Ns.T)]
    public class SyncFolderItemsDeleteType
    {
        public ItemIdType ItemId;
    }

    [XmlType(Namespace = Ns.T)]
    public class SyncFolderItemsChangesType
    {
        [XmlElement("Create", typeof(SyncFolderItemsCreateOrUpdateType)), XmlElement("Update", typeof(SyncFolderItemsCreateOrUpdateType)),
         XmlElement("Delete", typeof(SyncFolderItemsDeleteType)), XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName"), XmlIgnore] public SyncChangeChoiceType[] ItemsElementName;
    }

    [XmlType(Namespace = Ns.T, IncludeInSchema = false)]
    public enum SyncChangeChoiceType { Create, Update, Delete }

    // User configuration (OWA options)

    [XmlType(Namespace = Ns.T)]
    public class UserConfigurationNameType : TargetFolderIdType
    {
        [XmlAttribute] public string Name;
    }

    [XmlType(Namespace = Ns.T)]
    public class UserConfigurationDictionaryObjectType
    {
        public UserConfigurationDictionaryObjectTypesType Type;
        [XmlElement("Value")] public string[] Value;
    }

    [XmlType(Namespace = Ns.T)]
    public class UserConfigurationDictionaryEntryType
    {
        public UserConfigurationDictionaryObjectType DictionaryKey;
        public UserConfigurationDictionaryObjectType DictionaryValue;
    }

    [XmlType(Namespace = Ns.T)]
    public class UserConfigurationType
    {
        public UserConfigurationNameType UserConfigurationName;
        public ItemIdType ItemId;
        [XmlArrayItem("DictionaryEntry", IsNullable = false)] public UserConfigurationDictionaryEntryType[] Dictionary;
        [XmlElement(DataType = "base64Binary")] public byte[] XmlData;
        [XmlElement(DataType = "base64Binary")] public byte[] BinaryData;
    }
}
