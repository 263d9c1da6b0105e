using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceModel;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Engine.Outlook;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Xunit;

namespace Signatures.Tests.Outlook
{
    using Processor = QuariTo.AlbeNix.Signatures.Engine.Outlook.Processor;

    public class ProcessorTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void AClientAsksOverTheWcfServiceAndAnUnlicensedInstallationHasNoUpdate()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            // published as the DataManager publishes it, on the settings' remoting port
            TcpServerChannel channel = new TcpServerChannel("OutlookProcessorTests", CommonSettings.Default.RemotePort);
            ChannelServices.RegisterChannel(channel, false);
            Processor processor = new Processor(new Log("OutlookProcessorTests", Path.Combine(_db.Dir, "outlook.xml"), "1MB", LogFormatEnum.Xml), _db.Dsm);
            try
            {
                RemotingServices.Marshal(processor, typeof(Processor).ToString());
                string url = String.Format("http://127.0.0.1:{0}/{1}/{2}", CommonSettings.Default.WCFOutlookPort, CommonSettings.Default.WCFOutlookUrl, CommonSettings.Default.WCFOutlookClass);
                IClientAccessWCF client = new ChannelFactory<IClientAccessWCF>(new BasicHttpBinding(), url).CreateChannel();

                Assert.Null(client.GetClientUpdatesWCF("PC1", "DOMAIN\\user", "S-1-5-21-1-2-3-1001", "user@example.com", 12, _db.Installation.Id, "20200101000000"));
                Assert.False(client.ConfirmClientUpdatedWCF("PC1", "DOMAIN\\user", "S-1-5-21-1-2-3-1001", "user@example.com", 12, _db.Installation.Id, "20200101000000"));
            }
            finally
            {
                processor.Shutdown();
                RemotingServices.Disconnect(processor);
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
