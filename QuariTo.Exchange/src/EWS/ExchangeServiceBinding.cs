// Client proxy of the Exchange Web Services (Services.wsdl, messages.xsd, types.xsd), in the form
// of a web reference: only the operations and types this library calls.
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace QuariTo.Exchange.EWS
{
    internal static class Ns
    {
        public const string M = "http://schemas.microsoft.com/exchange/services/2006/messages";
        public const string T = "http://schemas.microsoft.com/exchange/services/2006/types";
    }

    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ExchangeServiceBinding", Namespace = Ns.M)]
    public class ExchangeServiceBinding : SoapHttpClientProtocol
    {
        public ExchangeImpersonationType ExchangeImpersonation;
        public RequestServerVersion RequestServerVersionValue;

        private object Call(string name, object request)
        {
            return Invoke(name, new object[] { request })[0];
        }

        private const string Action = Ns.M + "/";

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "FindItem", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("FindItemResponse", Namespace = Ns.M)]
        public FindItemResponseType FindItem([XmlElement("FindItem", Namespace = Ns.M)] FindItemType request)
        {
            return (FindItemResponseType)Call("FindItem", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "GetItem", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetItemResponse", Namespace = Ns.M)]
        public GetItemResponseType GetItem([XmlElement("GetItem", Namespace = Ns.M)] GetItemType request)
        {
            return (GetItemResponseType)Call("GetItem", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "CreateItem", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateItemResponse", Namespace = Ns.M)]
        public CreateItemResponseType CreateItem([XmlElement("CreateItem", Namespace = Ns.M)] CreateItemType request)
        {
            return (CreateItemResponseType)Call("CreateItem", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "UpdateItem", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateItemResponse", Namespace = Ns.M)]
        public UpdateItemResponseType UpdateItem([XmlElement("UpdateItem", Namespace = Ns.M)] UpdateItemType request)
        {
            return (UpdateItemResponseType)Call("UpdateItem", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "SendItem", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SendItemResponse", Namespace = Ns.M)]
        public SendItemResponseType SendItem([XmlElement("SendItem", Namespace = Ns.M)] SendItemType request)
        {
            return (SendItemResponseType)Call("SendItem", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "GetFolder", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetFolderResponse", Namespace = Ns.M)]
        public GetFolderResponseType GetFolder([XmlElement("GetFolder", Namespace = Ns.M)] GetFolderType request)
        {
            return (GetFolderResponseType)Call("GetFolder", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "FindFolder", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("FindFolderResponse", Namespace = Ns.M)]
        public FindFolderResponseType FindFolder([XmlElement("FindFolder", Namespace = Ns.M)] FindFolderType request)
        {
            return (FindFolderResponseType)Call("FindFolder", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "CreateFolder", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateFolderResponse", Namespace = Ns.M)]
        public CreateFolderResponseType CreateFolder([XmlElement("CreateFolder", Namespace = Ns.M)] CreateFolderType request)
        {
            return (CreateFolderResponseType)Call("CreateFolder", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "CreateAttachment", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("CreateAttachmentResponse", Namespace = Ns.M)]
        public CreateAttachmentResponseType CreateAttachment([XmlElement("CreateAttachment", Namespace = Ns.M)] CreateAttachmentType request)
        {
            return (CreateAttachmentResponseType)Call("CreateAttachment", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "SyncFolderItems", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SyncFolderItemsResponse", Namespace = Ns.M)]
        public SyncFolderItemsResponseType SyncFolderItems([XmlElement("SyncFolderItems", Namespace = Ns.M)] SyncFolderItemsType request)
        {
            return (SyncFolderItemsResponseType)Call("SyncFolderItems", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "GetUserConfiguration", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("GetUserConfigurationResponse", Namespace = Ns.M)]
        public GetUserConfigurationResponseType GetUserConfiguration([XmlElement("GetUserConfiguration", Namespace = Ns.M)] GetUserConfigurationType request)
        {
            return (GetUserConfigurationResponseType)Call("GetUserConfiguration", request);
        }

        [SoapHeader("ExchangeImpersonation"), SoapHeader("RequestServerVersionValue")]
        [SoapDocumentMethod(Action + "UpdateUserConfiguration", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("UpdateUserConfigurationResponse", Namespace = Ns.M)]
        public UpdateUserConfigurationResponseType UpdateUserConfiguration([XmlElement("UpdateUserConfiguration", Namespace = Ns.M)] UpdateUserConfigurationType request)
        {
            return (UpdateUserConfigurationResponseType)Call("UpdateUserConfiguration", request);
        }
    }
}
