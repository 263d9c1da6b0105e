/*
 * SOAP client proxy for three server operations: fetch a client update as a string, confirm that
 * an update was applied, and report an event. Each operation has a blocking method built on Invoke
 * and a pair of async overloads built on InvokeAsync. The async calls route completion through a
 * callback created on first use, which raises a typed event only when someone has subscribed. The
 * endpoint comes from application settings, and the class turns default Windows credentials on or
 * off from whether the URL is local. The event-argument classes and delegates after it carry each
 * operation's results to those subscribers.
 */
namespace QuariTo.AlbeNix.Signatures.Client.Outlook.ClientAccessWCF {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IClientAccessWCF", Namespace="http://tempuri.org/")]
    public partial class ClientAccessWCF : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback, null until the first async call and then reused; the two fields
        /// below work the same way for the other operations.
        /// </summary>
        private global::System.Threading.SendOrPostCallback GetClientUpdatesWCFOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback ConfirmClientUpdatedWCFOperationCompleted;
        
        private global::System.Threading.SendOrPostCallback ReportEventWCFOperationCompleted;
        
        /// <remarks/>
        public ClientAccessWCF() {
            // Starting endpoint; assigning here goes through the Url setter below, but that setter
            // changes nothing while the old URL is empty or not local.
            this.Url = global::QuariTo.AlbeNix.Signatures.Client.Outlook.Properties.Settings.Default.AlbeNix_Signatures_Client_Outlook_ClientAccessWCF_ClientAccessWCF;
            // A local endpoint (localhost with a port of 1024 or above) gets default credentials,
            // marked as automatic so a later move to a remote URL can clear them again.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a remote starting URL the choice counts as explicit, so the Url setter never
                // clears credentials for this instance.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IClientAccessWCF/GetClientUpdatesWCF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetClientUpdatesWCF([global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string client, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string user, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userSid, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string emailAddress, int outlookVersion, [global::System.Xml.Serialization.XmlIgnoreAttribute()] bool outlookVersionSpecified, int installationId, [global::System.Xml.Serialization.XmlIgnoreAttribute()] bool installationIdSpecified, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string lastUpdated) {
            // Invoke sends the arguments in this order as the wrapped request and returns the
            // response parts; slot 0 holds the string result, which may be null.
            object[] results = this.Invoke("GetClientUpdatesWCF", new object[] {
                        client,
                        user,
                        userSid,
                        emailAddress,
                        outlookVersion,
                        outlookVersionSpecified,
                        installationId,
                        installationIdSpecified,
                        lastUpdated});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetClientUpdatesWCFAsync(string client, string user, string userSid, string emailAddress, int outlookVersion, bool outlookVersionSpecified, int installationId, bool installationIdSpecified, string lastUpdated) {
            // Same call with no user state, so completion cannot be matched to a caller token.
            this.GetClientUpdatesWCFAsync(client, user, userSid, emailAddress, outlookVersion, outlookVersionSpecified, installationId, installationIdSpecified, lastUpdated, null);
        }
        
        /// <remarks/>
        public void GetClientUpdatesWCFAsync(string client, string user, string userSid, string emailAddress, int outlookVersion, bool outlookVersionSpecified, int installationId, bool installationIdSpecified, string lastUpdated, object userState) {
            // Created once on first use, so repeated async calls share one delegate.
            if ((this.GetClientUpdatesWCFOperationCompleted == null)) {
                this.GetClientUpdatesWCFOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnGetClientUpdatesWCFOperationCompleted);
            }
            // Returns at once; when the call ends, the callback above runs with the results, error
            // or cancel flag.
            this.InvokeAsync("GetClientUpdatesWCF", new object[] {
                        client,
                        user,
                        userSid,
                        emailAddress,
                        outlookVersion,
                        outlookVersionSpecified,
                        installationId,
                        installationIdSpecified,
                        lastUpdated}, this.GetClientUpdatesWCFOperationCompleted, userState);
        }
        
        /// <summary>
        /// If nothing has subscribed to the completion event, the outcome, including any error, is
        /// dropped.
        /// </summary>
        private void OnGetClientUpdatesWCFOperationCompleted(object arg) {
            if ((this.GetClientUpdatesWCFCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are handed on unread; the typed Result property checks for an error only
                // when it is read.
                this.GetClientUpdatesWCFCompleted(this, new GetClientUpdatesWCFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IClientAccessWCF/ConfirmClientUpdatedWCF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfirmClientUpdatedWCF([global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string client, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string user, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string userSid, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string emailAddress, int outlookVersion, [global::System.Xml.Serialization.XmlIgnoreAttribute()] bool outlookVersionSpecified, int installationId, [global::System.Xml.Serialization.XmlIgnoreAttribute()] bool installationIdSpecified, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string lastUpdated, out bool ConfirmClientUpdatedWCFResult, [global::System.Xml.Serialization.XmlIgnoreAttribute()] out bool ConfirmClientUpdatedWCFResultSpecified) {
            // Same request shape as the update fetch, but the response has two parts instead of a
            // string.
            object[] results = this.Invoke("ConfirmClientUpdatedWCF", new object[] {
                        client,
                        user,
                        userSid,
                        emailAddress,
                        outlookVersion,
                        outlookVersionSpecified,
                        installationId,
                        installationIdSpecified,
                        lastUpdated});
            // Slot 0 is the confirm result and slot 1 says whether the server supplied it; a false
            // flag means the first value holds no real answer.
            ConfirmClientUpdatedWCFResult = ((bool)(results[0]));
            ConfirmClientUpdatedWCFResultSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void ConfirmClientUpdatedWCFAsync(string client, string user, string userSid, string emailAddress, int outlookVersion, bool outlookVersionSpecified, int installationId, bool installationIdSpecified, string lastUpdated) {
            this.ConfirmClientUpdatedWCFAsync(client, user, userSid, emailAddress, outlookVersion, outlookVersionSpecified, installationId, installationIdSpecified, lastUpdated, null);
        }
        
        /// <remarks/>
        public void ConfirmClientUpdatedWCFAsync(string client, string user, string userSid, string emailAddress, int outlookVersion, bool outlookVersionSpecified, int installationId, bool installationIdSpecified, string lastUpdated, object userState) {
            if ((this.ConfirmClientUpdatedWCFOperationCompleted == null)) {
                this.ConfirmClientUpdatedWCFOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnConfirmClientUpdatedWCFOperationCompleted);
            }
            this.InvokeAsync("ConfirmClientUpdatedWCF", new object[] {
                        client,
                        user,
                        userSid,
                        emailAddress,
                        outlookVersion,
                        outlookVersionSpecified,
                        installationId,
                        installationIdSpecified,
                        lastUpdated}, this.ConfirmClientUpdatedWCFOperationCompleted, userState);
        }
        
        private void OnConfirmClientUpdatedWCFOperationCompleted(object arg) {
            if ((this.ConfirmClientUpdatedWCFCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfirmClientUpdatedWCFCompleted(this, new ConfirmClientUpdatedWCFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IClientAccessWCF/ReportEventWCF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReportEventWCF([global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string client, int installationId, [global::System.Xml.Serialization.XmlIgnoreAttribute()] bool installationIdSpecified, [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string eventData) {
            // The response parts are not read, so only failures surface, as exceptions from
            // Invoke.
            this.Invoke("ReportEventWCF", new object[] {
                        client,
                        installationId,
                        installationIdSpecified,
                        eventData});
        }
        
        /// <remarks/>
        public void ReportEventWCFAsync(string client, int installationId, bool installationIdSpecified, string eventData) {
            this.ReportEventWCFAsync(client, installationId, installationIdSpecified, eventData, null);
        }
        
        /// <remarks/>
        public void ReportEventWCFAsync(string client, int installationId, bool installationIdSpecified, string eventData, object userState) {
            if ((this.ReportEventWCFOperationCompleted == null)) {
                this.ReportEventWCFOperationCompleted = new global::System.Threading.SendOrPostCallback(this.OnReportEventWCFOperationCompleted);
            }
            this.InvokeAsync("ReportEventWCF", new object[] {
                        client,
                        installationId,
                        installationIdSpecified,
                        eventData}, this.ReportEventWCFOperationCompleted, userState);
        }
        
        private void OnReportEventWCFOperationCompleted(object arg) {
            if ((this.ReportEventWCFCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No results to carry, so the plain completion arguments are used with just error,
                // cancel flag and user state.
                this.ReportEventWCFCompleted(this, new global::System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Passes the user state given to an async call to the base class so that pending call
            // can be cancelled.
            base.CancelAsync(userState);
        }

        #region Added to support automatic default cred fall back

        /// <summary>
        /// True once credentials were set by a caller, or when the starting URL was remote; while
        /// it is true the Url setter never changes credentials.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Writing this property, even to its current value, marks credentials as chosen by
                // the caller, which turns off the automatic handling in the Url setter.
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GetClientUpdatesWCFCompletedEventHandler GetClientUpdatesWCFCompleted;

        /// <remarks/>
        public event ConfirmClientUpdatedWCFCompletedEventHandler ConfirmClientUpdatedWCFCompleted;

        /// <remarks/>
        public event ReportEventWCFCompletedEventHandler ReportEventWCFCompleted;

        private bool IsLocalFileSystemWebService(string url) {
            // A null or empty URL counts as not local, so the constructor and Url setter can check
            // before any URL is set.
            if (((url == null) || (url == string.Empty))) {
                return false;
            }
            // A non-empty string that is not an absolute URI makes the Uri constructor throw a
            // UriFormatException.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }

        #endregion
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClientUpdatesWCFCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Response parts from the finished async call, read only through the property below.
        /// </summary>
        private object[] results;
        
        internal GetClientUpdatesWCFCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Throws if the call failed or was cancelled, so subscribers should check Error
                // and Cancelled before reading Result.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ConfirmClientUpdatedWCFCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ConfirmClientUpdatedWCFCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool ConfirmClientUpdatedWCFResult {
            get {
                // Slot 0 holds the confirm result, matching the blocking method's first out
                // parameter.
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public bool ConfirmClientUpdatedWCFResultSpecified {
            get {
                // Slot 1 says whether the server sent the result; false means the value above
                // holds no real answer.
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetClientUpdatesWCFCompletedEventHandler(object sender, GetClientUpdatesWCFCompletedEventArgs e);

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ConfirmClientUpdatedWCFCompletedEventHandler(object sender, ConfirmClientUpdatedWCFCompletedEventArgs e);

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ReportEventWCFCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
}
