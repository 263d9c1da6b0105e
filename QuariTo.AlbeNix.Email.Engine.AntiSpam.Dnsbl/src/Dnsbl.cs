/*
 * Checks IP addresses from an SMTP session or a message against the DNS blocklists in the
 * installation's table, and returns a spam status together with the actions of the matched return
 * entries. CheckSender and CheckHeaders each get or add a DNSBLS item under the shared process
 * document, add a SENDER or HEADERS child to it, and pass one address list to Check. Check queues
 * one DnsLookupHandler per enabled list and address on the thread pool and waits on their events
 * up to the configured timeout. It then compares each result with that list's return entries.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    public class Dnsbl : IDisposable
    {
        private ISmtpCommand _cmd;
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        private IProcessDocumentItem _pdi;

        public Dnsbl(ISmtpCommand cmd, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
        {
            _cmd = cmd;
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
        }

        public AntiSpamStatusEnum CheckSender(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action)
        {
            // Set before the try so the finally can read it; it stays null on the DMZ path, so
            // triggered is logged as false there.
            action = null;
            IProcessDocumentItem pdi1 = _pdi.GetOrAddItem("DNSBLS");
            IProcessDocumentItem pdi2 = pdi1.AddItem("SENDER");

            try
            {
                using (StopWatch timer = new StopWatch(pdi2))
                {
                    // A DMZ connection skips every lookup and keeps the fork's current status.
                    if (_cmd.FromDMZ)
                    {
                        pdi2.AddAttribute("message", "IP is DMZ");
                        return fork.AntiSpamStatus;
                    }

                    List<IPAddress> list = new List<IPAddress>();
                    // Only the connecting client's address is checked, under scope Sender.
                    list.Add(cmd.IpAddress);
                    return Check(fork, list, DnsblScopeEnum.Sender, pdi2, out action);
                }
            }
            finally
            {
                pdi1.AddAttribute("triggered", action != null && action.Count > 0);
            }
        }

        public AntiSpamStatusEnum CheckHeaders(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action)
        {
            action = null;
            IProcessDocumentItem pdi1 = _pdi.GetOrAddItem("DNSBLS");
            IProcessDocumentItem pdi2 = pdi1.AddItem("HEADERS");

            try
            {
                using (StopWatch timer = new StopWatch(pdi2))
                {                    
                    return Check(fork, fork.Parser.GetHeaderIpAddresses(false, true), DnsblScopeEnum.HeaderIP, pdi2, out action);
                }
            }
            finally
            {
                pdi1.AddAttribute("triggered", action != null && action.Count > 0);
            }
        }

        private AntiSpamStatusEnum Check(IEmailMessageFork fork, List<IPAddress> ipAddressList, DnsblScopeEnum checkScope, IProcessDocumentItem pdi, out List<IGenericAction> action)
        {
            // Created before the try so the finally can always count it, even if the lookups or
            // the table access throw.
            action = new List<IGenericAction>();
            AntiSpamStatusEnum res = fork.AntiSpamStatus;

            try
            {
                // performance measure...

                using (StopWatch timer = new StopWatch(pdi))
                {
                    using (TableDnsbl tableDnsbl = new TableDnsbl(_installation, _dsm))
                    {
                        List<AutoResetEvent> resetEvents = new List<AutoResetEvent>();
                        List<DnsLookupHandler> handlers = new List<DnsLookupHandler>();

                        foreach (IDnsbl dnsbl in tableDnsbl.GetDnsblsByType(DnsblTypeEnum.IP))
                        {
                            foreach (IPAddress address in ipAddressList)
                            {
                                // Internal addresses are never queried. A list applies only if its
                                // scope is All or equals the scope of this check.
                                if (IpUtils.IsInternal(address))
                                    continue;

                                if (dnsbl.Scope != DnsblScopeEnum.All && dnsbl.Scope != checkScope)
                                    continue;

                                // A DNSBL item is logged for each applicable list and address
                                // pair, even for disabled lists, which then show enabled=false and
                                // get no timing.
                                IProcessDocumentItem pdiDNSBL = pdi.AddItem("DNSBL");
                                pdiDNSBL.AddAttribute("id", dnsbl.Id);
                                pdiDNSBL.AddAttribute("name", dnsbl.Name);
                                pdiDNSBL.AddAttribute("host", dnsbl.Host);
                                pdiDNSBL.AddAttribute("ip", address.ToString());
                                pdiDNSBL.AddAttribute("scope", dnsbl.Scope.ToString());
                                pdiDNSBL.AddAttribute("enabled", dnsbl.Enabled);

                                if (dnsbl.Enabled)
                                {
                                    // perform lookup
                                    AutoResetEvent resetEvent = new AutoResetEvent(false);
                                    // The list itself is passed as the sender so the result pass
                                    // can cast it back and load its return entries.
                                    DnsLookupHandler lookup = new DnsLookupHandler(dnsbl, pdiDNSBL, dnsbl.LookupString(address), resetEvent);
                                    ThreadPool.QueueUserWorkItem(new WaitCallback(lookup.ExecuteSync), resetEvent);
                                    resetEvents.Add(resetEvent);
                                    handlers.Add(lookup);
                                }
                            }
                        }

                        if (resetEvents.Count > 0)
                        {
                            // there is a 64 max item capacity in the AutoResetEvent array, so we need to check for this
                            while (resetEvents.Count > 64)
                            {
                                // Each batch gets the full timeout. For example, 150 events are
                                // waited on as 64, 64 and then 22, so the total wait can reach
                                // three times the setting.
                                WaitHandle.WaitAll(resetEvents.GetRange(0, 64).ToArray(), Settings.Default.DNSBLLookupTimeout, false);
                                resetEvents.RemoveRange(0, 64);
                            }

                            // The WaitAll result is not checked; handlers that are still running
                            // are read below with whatever they have stored so far.
                            WaitHandle.WaitAll(resetEvents.ToArray(), Settings.Default.DNSBLLookupTimeout, false);

                            using (TableDnsblReturn tableDnsblReturn = new TableDnsblReturn(tableDnsbl))
                            {
                                foreach (DnsLookupHandler handler in handlers)
                                {
                                    // Time is rounded to whole milliseconds; a handler without a
                                    // stop time later than its start is logged as timeout.
                                    handler.ProcessDocumentItem.AddAttribute("timeMS", handler.ExecutingTime != TimeSpan.MaxValue ? (Convert.ToInt32(handler.ExecutingTime.TotalMilliseconds).ToString()) : "timeout");

                                    if (handler.Result != null && !handler.Result.Equals(IPAddress.None))
                                    {
                                        IDnsbl dnsbl = (IDnsbl)handler.Sender;

                                        foreach (IDnsblReturn dnsblReturn in tableDnsblReturn.DnsblReturns(dnsbl))
                                        {
                                            // An entry of type Match accepts any non-null result;
                                            // other entries accept it only if it falls inside
                                            // their IP mask.
                                            if (dnsblReturn.Type == DnsblReturnTypeEnum.Match || dnsblReturn.IpMask.IsInRange(handler.Result))
                                            {
                                                handler.ProcessDocumentItem.AddAttribute("triggered", true);
                                                handler.ProcessDocumentItem.AddAttribute("result", handler.Result.ToString());
                                                action.Add(dnsblReturn.GenericAction);

                                                // The first matched action that stops processing
                                                // ends the check: it records its parent list, the
                                                // status becomes Spam, and the remaining entries and
                                                // handlers are skipped. Other matches only add their
                                                // actions and leave the fork's status unchanged.
                                                if (dnsblReturn.GenericAction.StopProcessing)
                                                {
                                                    dnsblReturn.GenericAction.TriggeredParent = dnsbl;
                                                    res = AntiSpamStatusEnum.Spam;
                                                    return res;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // This runs on every exit, including the early Spam return, so the logged result
                // always equals the returned status.
                pdi.AddAttribute("checked", true);
                pdi.AddAttribute("triggered", action.Count > 0);
                pdi.AddAttribute("result", res.ToString());
            }
            return res;
        }

        #region IDisposable Members

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
