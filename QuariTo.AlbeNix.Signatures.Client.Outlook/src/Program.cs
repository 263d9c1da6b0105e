/*
 * Entry point that runs Client as a Windows service under the service control manager.
 */
using System.ServiceProcess;

namespace QuariTo.AlbeNix.Signatures.Client.Outlook {
    internal static class Program {
        private static void Main() {
            ServiceBase.Run(new ServiceBase[] { new Client() });
        }
    }
}
