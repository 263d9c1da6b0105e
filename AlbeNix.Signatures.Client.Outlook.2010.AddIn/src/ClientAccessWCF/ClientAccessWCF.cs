using System;
using System.ComponentModel;

namespace AlbeNix.Signatures.Client.Outlook._2010.AddIn.ClientAccessWCF {
    // The web reference to the server's ClientAccess service, shared with the client service (QuariTo.AlbeNix.Signatures.Client.Outlook).
    public class ClientAccessWCF : QuariTo.AlbeNix.Signatures.Client.Outlook.ClientAccessWCF.ClientAccessWCF {
    }

    public class GetClientUpdatesWCFCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetClientUpdatesWCFCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public class ConfirmClientUpdatedWCFCompletedEventArgs : AsyncCompletedEventArgs {
        internal ConfirmClientUpdatedWCFCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }
}
