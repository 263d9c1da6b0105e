namespace AlbeNix.Signatures.Client.Outlook._2010.AddIn.ClientAccessWCF {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetClientUpdatesWCFCompletedEventHandler(object sender, GetClientUpdatesWCFCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ConfirmClientUpdatedWCFCompletedEventHandler(object sender, ConfirmClientUpdatedWCFCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ReportEventWCFCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
