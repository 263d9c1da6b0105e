/*
 * Checks a message's sender address or its header addresses against enabled group IP ranges, and
 * returns a terminating spam status when a matching range's action stops processing. CheckSender
 * wraps the SMTP connection's single address in a list, and CheckHeaders passes the addresses
 * parsed from the headers. Both hand their list to Check with a timed child item under a shared
 * "IP_RANGES" process-document item. Check records its own attributes on that child, and each
 * public method then records "triggered" on the parent.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    public class IpRanges: IDisposable
    {
        private Log                 _log;
        private IDataSessionManager _dsm;
        private IInstallation       _installation;
        private IProcessDocumentItem _pdi;        

        public IpRanges(Log log, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi) 
        {
            _log              = log;
            _dsm              = dsm;
            _installation     = installation;
            _pdi              = pdi;
        }

        public AntiSpamStatusEnum CheckSender(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action) 
        {
            action = null;
            // Both checks share the one "IP_RANGES" parent, and each call adds its own named child
            // under it.
            IProcessDocumentItem ppd = _pdi.GetOrAddItem("IP_RANGES");
            IProcessDocumentItem pdi = ppd.AddItem("SENDER");
            try
            {
	            using (StopWatch stopWatch = new StopWatch(pdi)) 
	            {
                    List<System.Net.IPAddress> ipAddressList = new List<System.Net.IPAddress>();

                    ipAddressList.Add(cmd.IpAddress);
                
		            return Check(fork, ipAddressList, pdi, out action);
	            }
            }
            finally
            {
                // This is true only when at least one action was collected. The null test covers
                // an exception thrown before Check assigns the list.
                ppd.AddAttribute("triggered", action != null && action.Count > 0);
            }
        }

        public AntiSpamStatusEnum CheckHeaders(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action) 
        {
            action = null;
            IProcessDocumentItem ppd = _pdi.GetOrAddItem("IP_RANGES");
            IProcessDocumentItem pdi = ppd.AddItem("HEADERS");
            try
            {
                using (StopWatch stopWatch = new StopWatch(pdi)) 
	            {
		            return Check(fork, fork.Parser.GetHeaderIpAddresses(true, true), pdi, out action);
	            }
            }
            finally
            {
                // If GetHeaderIpAddresses throws, Check never runs and action is still null, so
                // this records false.
                ppd.AddAttribute("triggered", action != null && action.Count > 0);
            }

        }

        /// <summary>
        /// Returns the fork's current status unless a match ends the check. A range's filter is
        /// consulted only when the range is an enabled group. The first match whose action has
        /// StopProcessing is recorded and returns TerminateSpam. A match without StopProcessing
        /// adds nothing and the loops continue.
        /// </summary>
        private AntiSpamStatusEnum Check(IEmailMessageFork fork, List<System.Net.IPAddress> ipAddressList, IProcessDocumentItem pdi, out List<IGenericAction> action) 
        {
            action = new List<IGenericAction>();

            AntiSpamStatusEnum retval = fork.AntiSpamStatus;
            try
            {
                using (StopWatch stopWatch = new StopWatch(pdi)) 
	            {
		            using (Filter filter = new Filter(_log, _dsm, _installation))
		            {
                        using (TableIpRange ticr = new TableIpRange(_installation, _dsm))
			            {
                            // check if a single IP-address is blacklisted
                            foreach (IIpRange ipRange in ticr.IpRanges)
                            {
                                // Ranges form the outer loop, so every address is tested against
                                // one range before the next range is tried.
                                foreach (System.Net.IPAddress ip in ipAddressList)
                                {
                                    if (ipRange.Type == IpRangeTypeEnum.Group && ipRange.Enabled
                                     && filter.ExistsInFilter(ipRange.Id, ip, pdi))
                                    {
                                        if (ipRange.GenericAction.StopProcessing)
                                        {
                                            action.Add(ipRange.GenericAction);
                                            // The action is linked back to the range that fired
                                            // it.
                                            ipRange.GenericAction.TriggeredParent = ipRange;

                                            // spam check is finished so don't reset status and return immediately from function
                                            retval = AntiSpamStatusEnum.TerminateSpam;
                                            return retval;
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
              // This block also runs on the early return, so "result" shows TerminateSpam there
              // because retval is set before returning.
              pdi.AddAttribute("checked",  true);
              pdi.AddAttribute("triggered", (action.Count > 0));
              pdi.AddAttribute("result", retval.ToString());
            }

            return retval;
        }

        /// <summary>
        /// Nothing is held here to release. The filter and table are created and disposed inside
        /// Check.
        /// </summary>
        public void Dispose() 
        {
        }

    }
}
