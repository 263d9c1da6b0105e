/*
 * Runs one DNS lookup and records how long it took and the first returned address whose text
 * begins with "127.". The caller gives it the name to look up, a process document item and an
 * AutoResetEvent, queues ExecuteSync on the thread pool and waits on that event. ExecuteSync sets
 * the event even when the lookup throws, because the exception is swallowed. Result stays null
 * when no address matched or the lookup failed.
 */
using System;
using System.Net;
using System.Threading;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using System.Net.Sockets;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    internal class DnsLookupHandler
    {
        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;

        private AutoResetEvent _resetEvent;
        private IProcessDocumentItem _pdi;
        private string _lookup;
        private object _sender;
        private IPAddress _result;


        public DnsLookupHandler(object sender, IProcessDocumentItem pdi, string lookup, AutoResetEvent resetEvent)
        {
            _pdi = pdi;
            _lookup = lookup;
            _resetEvent = resetEvent;
            _sender = sender;
            _result = null;
        }

        public object Sender { get { return _sender; } }
        public IProcessDocumentItem ProcessDocumentItem { get { return _pdi; } }
        public string Lookup { get { return _lookup; } }

        
        public TimeSpan ExecutingTime
        {
            get
            {
                // Until ExecuteSync has stored a stop time later than its start (both are MinValue
                // before it runs), MaxValue is returned, which the caller logs as a timeout.
                if (tStop <= tStart)
                    return TimeSpan.MaxValue;

                return tStop - tStart;
            }
        }

        public IPAddress Result { get { return _result; } }

        public void ExecuteSync(object state)
        {
            tStart = System.DateTime.Now;

            try
            {
                IPHostEntry iphost = QuariTo.Dns.Utils.GetHostEntry(_lookup);
                foreach (IPAddress ip in iphost.AddressList)
                {
                    // Only the first matching address is kept; the loop stops there and the other
                    // addresses are ignored.
                    if (ip != null && ip.ToString().StartsWith("127."))
                    {
                        _result = ip;
                        break;
                    }
                }
            }
            catch { }

            tStop = System.DateTime.Now;
            _resetEvent.Set();
        }
    }
}
