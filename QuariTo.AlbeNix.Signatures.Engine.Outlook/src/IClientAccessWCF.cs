/*
 * Declares the WCF contract that ClientAccessWCF implements, with each operation marked WebGet so
 * it is called by HTTP GET with its parameters in the URI.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace QuariTo.AlbeNix.Signatures.Engine.Outlook {
    #region Outlook

    [ServiceContract]
    public interface IClientAccessWCF {
        [OperationContract]
        [WebGet]
        string GetClientUpdatesWCF (string client, string user, string userSid, string emailAddress,
            int outlookVersion, int installationId, string lastUpdated);

        [OperationContract]
        [WebGet]
        string GetClientUpdatesWCF2 (string client, string emailAddress, int installationId, int format);

        /// <summary>
        /// Only this operation sets WrappedRequest, so the request side is wrapped and the boolean
        /// reply is not.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        bool ConfirmClientUpdatedWCF (string client, string user, string userSid, string emailAddress, int outlookVersion, int installationId, string lastUpdated);

        [OperationContract]
        [WebGet]
        void ReportEventWCF (string client, int installationId, string eventData);
    }

    #endregion
}
