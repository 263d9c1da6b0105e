/*
 * Supplies the Exchange routing stage with its agent: each CreateAgent call builds a Sink over the
 * given server and wraps it in Sink.PostCatSink.
 */
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Routing;
using Microsoft.Exchange.Data.Transport.Smtp;

namespace QuariTo.AlbeNix.Email.Engine.Ex2007 
{  
    public class PostCatAgentFactory : RoutingAgentFactory 
    {   
        public override RoutingAgent CreateAgent(SmtpServer server)
        {
            return new Sink.PostCatSink(new Sink(server));
        }
    }
}
