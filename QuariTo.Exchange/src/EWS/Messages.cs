// Requests and responses of the Exchange Web Services (messages.xsd) that this library sends.
using System.Xml.Serialization;

namespace QuariTo.Exchange.EWS
{
    [XmlType(Namespace = Ns.M)]
    public abstract class BaseRequestType { }

    [XmlType(Namespace = Ns.M)]
    public class FindItemType : BaseRequestType
    {
        public ItemResponseShapeType ItemShape;
        public RestrictionType Restriction;
        [XmlArrayItem("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace = Ns.T, IsNullable = false),
         XmlArrayItem("FolderId", typeof(FolderIdType), Namespace = Ns.T, IsNullable = false)]
        public BaseFolderIdType[] ParentFolderIds;
        [XmlAttribute] public ItemQueryTraversalType Traversal;
    }

    [XmlType(Namespace = Ns.M)]
    public class GetItemType : BaseRequestType
    {
        public ItemResponseShapeType ItemShape;
        [XmlArrayItem("ItemId", typeof(ItemIdType), Namespace = Ns.T, IsNullable = false)] public BaseItemIdType[] ItemIds;
    }

    [XmlType(Namespace = Ns.M)]
    public class CreateItemType : BaseRequestType
    {
        public TargetFolderIdType SavedItemFolderId;
        public NonEmptyArrayOfAllItemsType Items;
        [XmlAttribute] public MessageDispositionType MessageDisposition;
        [XmlIgnore] public bool MessageDispositionSpecified;
    }

    [XmlType(Namespace = Ns.M)]
    public class UpdateItemType : BaseRequestType
    {
        public TargetFolderIdType SavedItemFolderId;
        [XmlArrayItem("ItemChange", Namespace = Ns.T, IsNullable = false)] public ItemChangeType[] ItemChanges;
        [XmlAttribute] public ConflictResolutionType ConflictResolution;
        [XmlAttribute] public MessageDispositionType MessageDisposition;
        [XmlIgnore] public bool MessageDispositionSpecified;
    }

    [XmlType(Namespace = Ns.M)]
    public class SendItemType : BaseRequestType
    {
        [XmlArrayItem("ItemId", typeof(ItemIdType), Namespace = Ns.T, IsNullable = false)] public BaseItemIdType[] ItemIds;
        public TargetFolderIdType SavedItemFolderId;
        [XmlAttribute] public bool SaveItemToFolder;
    }

    [XmlType(Namespace = Ns.M)]
    public class GetFolderType : BaseRequestType
    {
        public FolderResponseShapeType FolderShape;
        [XmlArrayItem("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace = Ns.T, IsNullable = false),
         XmlArrayItem("FolderId", typeof(FolderIdType), Namespace = Ns.T, IsNullable = false)]
        public BaseFolderIdType[] FolderIds;
    }

    [XmlType(Namespace = Ns.M)]
    public class FindFolderType : BaseRequestType
    {
        public FolderResponseShapeType FolderShape;
        public RestrictionType Restriction;
        [XmlArrayItem("DistinguishedFolderId", typeof(DistinguishedFolderIdType), Namespace = Ns.T, IsNullable = false),
         XmlArrayItem("FolderId", typeof(FolderIdType), Namespace = Ns.T, IsNullable = false)]
        public BaseFolderIdType[] ParentFolderIds;
        [XmlAttribute] public FolderQueryTraversalType Traversal;
    }

    [XmlType(Namespace = Ns.M)]
    public class CreateFolderType : BaseRequestType
    {
        public TargetFolderIdType ParentFolderId;
        [XmlArrayItem("Folder", typeof(FolderType), Namespace = Ns.T, IsNullable = false)] public BaseFolderType[] Folders;
    }

    [XmlType(Namespace = Ns.M)]
    public class CreateAttachmentType : BaseRequestType
    {
        public ItemIdType ParentItemId;
        [XmlArrayItem("FileAttachment", typeof(FileAttachmentType), Namespace = Ns.T, IsNullable = false)] public AttachmentType[] Attachments;
    }

    [XmlType(Namespace = Ns.M)]
    public class SyncFolderItemsType : BaseRequestType
    {
        public ItemResponseShapeType ItemShape;
        public TargetFolderIdType SyncFolderId;
        public string SyncState;
        public int MaxChangesReturned;
    }

    [XmlType(Namespace = Ns.M)]
    public class GetUserConfigurationType : BaseRequestType
    {
        public UserConfigurationNameType UserConfigurationName;
        public UserConfigurationPropertyType UserConfigurationProperties;
    }

    [XmlType(Namespace = Ns.M)]
    public class UpdateUserConfigurationType : BaseRequestType
    {
        public UserConfigurationType UserConfiguration;
    }

    // Responses

    [XmlInclude(typeof(FindItemResponseMessageType)), XmlInclude(typeof(ItemInfoResponseMessageType)), XmlInclude(typeof(FolderInfoResponseMessageType)),
     XmlInclude(typeof(FindFolderResponseMessageType)), XmlInclude(typeof(AttachmentInfoResponseMessageType)),
     XmlInclude(typeof(SyncFolderItemsResponseMessageType)), XmlInclude(typeof(GetUserConfigurationResponseMessageType)), XmlType(Namespace = Ns.M)]
    public class ResponseMessageType
    {
        public string MessageText;
        public ResponseCodeType ResponseCode;
        [XmlAttribute] public ResponseClassType ResponseClass;
    }

    [XmlType(Namespace = Ns.M)]
    public class FindItemResponseMessageType : ResponseMessageType
    {
        public FindItemParentType RootFolder;
    }

    [XmlType(Namespace = Ns.M)]
    public class ItemInfoResponseMessageType : ResponseMessageType
    {
        public ArrayOfRealItemsType Items;
    }

    [XmlType(Namespace = Ns.M)]
    public class FolderInfoResponseMessageType : ResponseMessageType
    {
        [XmlArrayItem("Folder", typeof(FolderType), Namespace = Ns.T, IsNullable = false)] public BaseFolderType[] Folders;
    }

    [XmlType(Namespace = Ns.M)]
    public class FindFolderResponseMessageType : ResponseMessageType
    {
        public FindFolderParentType RootFolder;
    }

    [XmlType(Namespace = Ns.M)]
    public class AttachmentInfoResponseMessageType : ResponseMessageType
    {
        [XmlArrayItem("FileAttachment", typeof(FileAttachmentType), Namespace = Ns.T, IsNullable = false)] public AttachmentType[] Attachments;
    }

    [XmlType(Namespace = Ns.M)]
    public class SyncFolderItemsResponseMessageType : ResponseMessageType
    {
        public string SyncState;
        public bool IncludesLastItemInRange;
        public SyncFolderItemsChangesType Changes;
    }

    [XmlType(Namespace = Ns.M)]
    public class GetUserConfigurationResponseMessageType : ResponseMessageType
    {
        public UserConfigurationType UserConfiguration;
    }

    [XmlType(Namespace = Ns.M)]
    public class ArrayOfResponseMessagesType
    {
        [XmlElement("FindItemResponseMessage", typeof(FindItemResponseMessageType)),
         XmlElement("GetItemResponseMessage", typeof(ItemInfoResponseMessageType)),
         XmlElement("CreateItemResponseMessage", typeof(ItemInfoResponseMessageType)),
         XmlElement("UpdateItemResponseMessage", typeof(ItemInfoResponseMessageType)),
         XmlElement("SendItemResponseMessage", typeof(ResponseMessageType)),
         XmlElement("GetFolderResponseMessage", typeof(FolderInfoResponseMessageType)),
         XmlElement("CreateFolderResponseMessage", typeof(FolderInfoResponseMessageType)),
         XmlElement("FindFolderResponseMessage", typeof(FindFolderResponseMessageType)),
         XmlElement("CreateAttachmentResponseMessage", typeof(AttachmentInfoResponseMessageType)),
         XmlElement("SyncFolderItemsResponseMessage", typeof(SyncFolderItemsResponseMessageType)),
         XmlElement("GetUserConfigurationResponseMessage", typeof(GetUserConfigurationResponseMessageType)),
         XmlElement("UpdateUserConfigurationResponseMessage", typeof(ResponseMessageType)),
         XmlChoiceIdentifier("ItemsElementName")]
        public ResponseMessageType[] Items;
        [XmlElement("ItemsElementName"), XmlIgnore] public ResponseMessageChoiceType[] ItemsElementName;
    }

    [XmlType(Namespace = Ns.M, IncludeInSchema = false)]
    public enum ResponseMessageChoiceType
    {
        FindItemResponseMessage, GetItemResponseMessage, CreateItemResponseMessage, UpdateItemResponseMessage, SendItemResponseMessage,
        GetFolderResponseMessage, CreateFolderResponseMessage, FindFolderResponseMessage, CreateAttachmentResponseMessage,
        SyncFolderItemsResponseMessage, GetUserConfigurationResponseMessage, UpdateUserConfigurationResponseMessage
    }

    [XmlType(Namespace = Ns.M)]
    public class BaseResponseMessageType
    {
        public ArrayOfResponseMessagesType ResponseMessages;
    }

    [XmlType(Namespace = Ns.M)] public class FindItemResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class GetItemResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class CreateItemResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class UpdateItemResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class SendItemResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class GetFolderResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class FindFolderResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class CreateFolderResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class CreateAttachmentResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class SyncFolderItemsResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class GetUserConfigurationResponseType : BaseResponseMessageType { }
    [XmlType(Namespace = Ns.M)] public class UpdateUserConfigurationResponseType : BaseResponseMessageType { }
}
