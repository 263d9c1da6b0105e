/*
 * Resolves one DNS whitelist lookup name on a worker thread and keeps the first 127.x.x.x address
 * it returns. The caller creates one handler per lookup and queues ExecuteSync. It then waits on
 * the shared AutoResetEvent and reads Result and ExecutingTime, while Sender and
 * ProcessDocumentItem carry the caller's context back to it.
 */
using System;
using System.Net;
using System.Threading;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    class DnsLookupHandler
    {
        /// <summary>
        /// Set once when ExecuteSync ends, whether the lookup succeeded or threw, so a waiting
        /// caller is released either way.
        /// </summary>
        private AutoResetEvent _resetEvent;
        private IProcessDocumentItem _pdi;
        private string _lookup;
        private object _sender;
        private IPAddress _result;
        private DateTime
            tStart = DateTime.MinValue,
            tStop = DateTime.MinValue;

        public DnsLookupHandler(object sender, IProcessDocumentItem pdi, String lookup, AutoResetEvent resetEvent)
        {
            _pdi = pdi;
            _lookup = lookup;
            _resetEvent = resetEvent;
            _sender = sender;
            _result = null;
        }

        public object Sender
        {
            get { return _sender; }
        }

        public IProcessDocumentItem ProcessDocumentItem
        {
            get { return _pdi; }
        }

        public String Lookup
        {
            get { return _lookup; }
        }

        public TimeSpan ExecutingTime
        {
            get
            {
                // Until ExecuteSync finishes, tStop is still MinValue, so this yields MaxValue,
                // which the caller logs as a timeout.
                return (tStop > tStart) ?
                    tStop - tStart :
                    TimeSpan.MaxValue;
            }
        }

        public IPAddress Result
        {
            get { return _result; }
        }

        /// <summary>
        /// The state argument is not read, because every input comes from the constructor. Any
        /// exception from the lookup is swallowed, which leaves Result null.
        /// </summary>
        public void ExecuteSync(Object state)
        {
            this.tStart = DateTime.Now;
            // Try lookup
            try
            {
                IPHostEntry ipHostEntry = QuariTo.Dns.Utils.GetHostEntry(_lookup);
                // Check result
                foreach (IPAddress ipa in ipHostEntry.AddressList)
                {
                    // Not null and in the 127.*.*.* range
                    if (ipa != null && ipa.ToString().StartsWith("127."))
                    {
                        _result = ipa;
                        break;
                    }
                }
            }
            catch
            {
            }
            this.tStop = DateTime.Now;
            _resetEvent.Set();
        }

    }


}
