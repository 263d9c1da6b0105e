/*
 * Supplies the Exchange SMTP receive stage with its agent: each CreateAgent call builds a Sink
 * over the given server and wraps it in Sink.SmtpCmdSink.
 */
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace QuariTo.AlbeNix.Email.Engine.Ex2007 
{
    public class EdgeAgentFactory : SmtpReceiveAgentFactory
    {  
        public override SmtpReceiveAgent CreateAgent(SmtpServer server)
        {
            return new Sink.SmtpCmdSink(new Sink(server));
        }
    }
}
