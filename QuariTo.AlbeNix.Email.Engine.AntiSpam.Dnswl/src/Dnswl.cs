/*
 * Asks DNS whitelists whether a message's sender or header IP addresses are listed, and marks the
 * message Safe when a list answers with a configured return value. CheckSender tests the
 * connecting address unless the command comes from the DMZ, and CheckHeaders tests the addresses
 * taken from the parsed headers. Both pass their list to Check, which starts every lookup in
 * parallel on the thread pool, waits for them, and matches the answers against the return table.
 * Each step writes its timing and outcome under a DNSWLS process document item.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
  public class Dnswl: IDisposable {


    private ISmtpCommand _cmd;
    private IDataSessionManager _dsm;
    private IInstallation _installation;
    private IProcessDocumentItem _pdi;
    
   
    public Dnswl(ISmtpCommand cmd, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem  pdi)    
    {
     
      _cmd = cmd;
	    _dsm = dsm;
      _installation = installation;
      _pdi = pdi;

    }


    public AntiSpamStatusEnum CheckSender(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action)
    {
      // Assigned first so that the finally block can read it even when the DMZ branch returns
      // before Check runs, in which case the fork's current status is kept.
      action = null;

      IProcessDocumentItem
        pdiDnswls = _pdi.GetOrAddItem("DNSWLS"),
        pdiSender = pdiDnswls.AddItem("SENDER");

      try
      {
        using (new StopWatch(pdiSender))
        {
          // DMZ is safe
          if (_cmd.FromDMZ)
          {
            pdiSender.AddAttribute("message", "IP is DMZ");
            return fork.AntiSpamStatus;
          }
          else
          {
            List<IPAddress> liIPA = new List<IPAddress>();
            liIPA.Add(cmd.IpAddress);

            return this.Check(fork, liIPA, pdiSender, out action);
          }
        }
      }
      finally
      {
        pdiDnswls.AddAttribute("triggered", (action != null && action.Count > 0));
      }
    }

    public AntiSpamStatusEnum CheckHeaders(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action)
    {
      action = null;

      IProcessDocumentItem
          pdiDnswls = _pdi.GetOrAddItem("DNSWLS"),
          pdiHeaders = pdiDnswls.AddItem("HEADERS");

      try
      {
        using (new StopWatch(pdiHeaders))
        {
          return this.Check(fork, fork.Parser.GetHeaderIpAddresses(false, true), pdiHeaders, out action);
        }
      }
      finally
      {
        pdiDnswls.AddAttribute("triggered", (action != null && action.Count > 0));
      }
    }

    /// <summary>
    /// Checks a list of IP addresses
    /// </summary>
    /// <param name="fork">Fork to run</param>
    /// <param name="ipAddressList">List of IP addresses</param>
    /// <param name="pdi">Process document item for logging</param>
    /// <returns></returns>
    private AntiSpamStatusEnum Check(IEmailMessageFork fork, List<IPAddress> ipAddressList, IProcessDocumentItem pdi, out List<IGenericAction> action)
    {
      // Created non-null here, so the callers' finally blocks test Count rather than meeting null
      // once Check has run.
      action = new List<IGenericAction>();
      // With no matching answer, the message keeps the status it already had; only a match changes
      // it to Safe.
      AntiSpamStatusEnum rv = fork.AntiSpamStatus;
      try
      {
        using (new StopWatch(pdi))
        {
          using (TableDnsbl tbl = new TableDnsbl(_installation, _dsm))
          {
            List<AutoResetEvent>   liWaitHandle     = new List<AutoResetEvent>();
            List<DnsLookupHandler> liDnsLookupHandler = new List<DnsLookupHandler>();
            foreach (IDnsbl dnsbl in tbl.GetDnsblsByType(DnsblTypeEnum.DnsWhitelist))
            {
              foreach (IPAddress ipa in ipAddressList)
              {
                // Do not check on internal checks
                if (!IpUtils.IsInternal(ipa))
                {
                  // Check on whitelist and manually added DNSWL in the blacklist table
                  if (dnsbl.Scope == DnsblScopeEnum.DnsWhitelist || dnsbl.Scope == DnsblScopeEnum.Blacklist)
                  {
                    // Entries with Blacklist scope are queried as well. The log item is created
                    // before the Enabled test, so disabled lists still appear with enabled=false
                    // but get no lookup.
                    IProcessDocumentItem pdiDnsbl = pdi.AddItem("DNSWL");
                    pdiDnsbl.AddAttribute("id", dnsbl.Id);
                    pdiDnsbl.AddAttribute("name", dnsbl.Name);
                    pdiDnsbl.AddAttribute("host", dnsbl.Host);
                    pdiDnsbl.AddAttribute("ip", ipa.ToString());
                    pdiDnsbl.AddAttribute("scope", dnsbl.Scope.ToString());
                    pdiDnsbl.AddAttribute("enabled", dnsbl.Enabled);
                    if (dnsbl.Enabled)
                    {
                      AutoResetEvent handle = new AutoResetEvent(false);
                      // The dnsbl is passed as the sender so the result loop can cast it back and
                      // find that list's return values.
                      DnsLookupHandler dnsLookupHandler = new DnsLookupHandler(dnsbl, pdiDnsbl, dnsbl.LookupString(ipa), handle);
                      System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(dnsLookupHandler.ExecuteSync), handle);
                      liWaitHandle.Add(handle);
                      liDnsLookupHandler.Add( dnsLookupHandler );
                    }
                  }
                }
              }
            }
            // Wait for the results
            if (liWaitHandle.Count > 0)
            {
              // We can wait for a maximum of 64 AutoResetEvents
              while (liWaitHandle.Count > 64)
              {
                // WaitHandle.WaitAll accepts at most 64 handles, so the handles are waited on in
                // blocks of 64 with the remainder last. For example, 130 lookups wait as 64, then
                // 64, then 2. The timeout applies to each block, so the total wait can reach three
                // timeouts.
                System.Threading.WaitHandle.WaitAll(liWaitHandle.GetRange(0, 64).ToArray(), Settings.Default.DNSWLLookupTimeout, false);
                liWaitHandle.RemoveRange(0, 64);
              }
              System.Threading.WaitHandle.WaitAll(liWaitHandle.ToArray(), Settings.Default.DNSWLLookupTimeout, false);
              // Process all results
              using (TableDnsblReturn tableDnsblReturn = new TableDnsblReturn(tbl))
              {
                // Process results
                foreach (DnsLookupHandler dnsLookupHandler in liDnsLookupHandler)
                {
                  // A lookup still running after its block timed out has no stop time yet, so it
                  // is logged as timeout, and its Result is read as it stands at that moment.
                  dnsLookupHandler.ProcessDocumentItem.AddAttribute("timeMS", dnsLookupHandler.ExecutingTime != TimeSpan.MaxValue ? Convert.ToInt32(dnsLookupHandler.ExecutingTime.TotalMilliseconds).ToString() : "timeout");
                  if (dnsLookupHandler.Result != null && !dnsLookupHandler.Result.Equals(IPAddress.None))
                  {
                    IDnsbl dnsbl = (IDnsbl)dnsLookupHandler.Sender;
                    foreach (IDnsblReturn dnsblReturn in tableDnsblReturn.DnsblReturns(dnsbl))
                    {
                      // A Host-type return entry accepts any loopback answer; otherwise the answer
                      // must fall inside the entry's mask. The first match ends the whole check as
                      // Safe, so later handlers get no timing attribute.
                      if (dnsblReturn.Type == DnsblReturnTypeEnum.Host || dnsblReturn.IpMask.IsInRange(dnsLookupHandler.Result))
                      {
                        dnsLookupHandler.ProcessDocumentItem.AddAttribute("triggered", true);
                        dnsLookupHandler.ProcessDocumentItem.AddAttribute("result", dnsLookupHandler.Result.ToString());
                        rv = AntiSpamStatusEnum.Safe;
                        return rv;
                      }
                    }
                  }
                }
              } // using
            }
          }
        }
      }
      finally
      {
        // This also runs on the early Safe return, so the summary attributes always match the
        // returned status.
        pdi.AddAttribute("checked", true);
        pdi.AddAttribute("triggered", (rv == AntiSpamStatusEnum.Safe));
        pdi.AddAttribute("result", rv.ToString());
      }
      return rv;
    }

    //dispose
    public void Dispose()
    {

    }
      
  }

}
