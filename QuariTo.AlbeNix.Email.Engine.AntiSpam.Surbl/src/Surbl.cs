/*
 * Checks the links in a message's content against the configured SURBL lists, running the DNS
 * lookups in parallel, and turns any matches into actions and a spam status. Check builds one
 * SurblLookupHandler for each enabled list and link and queues it on the thread pool with its own
 * AutoResetEvent. It then waits on those events with a timeout. Each handler stores its timing and
 * its first 127.x answer, and Check reads these back after the wait and compares them with the
 * list's return rules. Every list and link pair also gets a child item under the "SURBLS" process
 * document item, recording what was checked and what triggered.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    public class Surbl : IDisposable
    {
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        private IProcessDocumentItem _pdi;

        public Surbl(IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
        {
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
        }

        /// <summary>
        /// The returned status stays the fork's existing status unless a matching return rule's
        /// action has StopProcessing, which returns Spam at once; matching actions without it are
        /// only collected in action.
        /// </summary>
        public AntiSpamStatusEnum Check(ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action)
        {
            var processDocumentItem = _pdi.GetOrAddItem("SURBLS");
            action = new List<IGenericAction>();
            AntiSpamStatusEnum result = fork.AntiSpamStatus;
            try
            {
                using (new StopWatch(processDocumentItem))
                using (var tSur = new TableSurbl(_installation, _dsm))
                {
                    List<AutoResetEvent> wait = new List<AutoResetEvent>();
                    List<SurblLookupHandler> data = new List<SurblLookupHandler>();
                    // Links are fetched again for each list, so with 3 lists and 4 links, 12 items
                    // are recorded and up to 12 lookups are queued; disabled lists get an item but
                    // no lookup.
                    foreach (ISurbl sur in tSur.Surbls)
                    {
                        foreach (String link in fork.Parser.GetContentLinks(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_SURBL_CHECK_TLD_LIST", true)))
                        {
                            IProcessDocumentItem p = processDocumentItem.AddItem("SURBL");
                            p.AddAttribute("id", sur.Id);
                            p.AddAttribute("name", sur.Name);
                            p.AddAttribute("host", sur.Host);
                            p.AddAttribute("link", link);
                            p.AddAttribute("enabled", sur.Enabled);
                            if (sur.Enabled)
                            {
                                AutoResetEvent are = new AutoResetEvent(false);
                                SurblLookupHandler sris = new SurblLookupHandler(sur, p, sur.LookupString(link), are);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(sris.ExecuteSync), are);
                                wait.Add(are);
                                data.Add(sris);
                            }
                        }
                    }
                    if (wait.Count > 0)
                    {
                        // The handles are waited on in batches of 64, and each batch is removed
                        // from the wait once it has been waited on, until at most 64 remain.
                        while (wait.Count > 64) //WaitHandle.WaitAll only suppers 64 handles max
                        {
                            // Each batch can take up to the full timeout, so 150 lookups may wait
                            // through three timeout periods (64, 64, then 22). The timeout does
                            // not stop the lookups; it only limits how long this method waits for
                            // them.
                            WaitHandle.WaitAll(wait.GetRange(0, 64).ToArray(), Settings.Default.SURBLLookupTimeout, false);
                            wait.RemoveRange(0, 64);
                        }
                        WaitHandle.WaitAll(wait.ToArray(), Settings.Default.SURBLLookupTimeout, false);
                        using (TableSurblReturn tRet = new TableSurblReturn(tSur))
                        {
                            foreach (SurblLookupHandler sld in data)
                            {
                                // A lookup that has not finished when the wait ends has no stop
                                // time, so ExecutingTime is TimeSpan.MaxValue and "timeout" is
                                // recorded.
                                sld.ProcessDocumentItem.AddAttribute("timeMS", sld.ExecutingTime != TimeSpan.MaxValue ? Convert.ToInt32(sld.ExecutingTime.TotalMilliseconds).ToString() : "timeout");
                                // A null result means no 127.x address was found or the lookup
                                // threw; an answer equal to IPAddress.None is skipped as well.
                                if ((sld.Result != null) && (!sld.Result.Equals(IPAddress.None)))
                                {
                                    ISurbl ssur = (ISurbl)sld.Sender;
                                    foreach (ISurblReturn srur in tRet.SurblReturns(ssur))
                                    {
                                        // A Shortcut rule matches any answer; other rules match
                                        // only when the answer falls inside their IP mask.
                                        if ((srur.Type == SurblReturnTypeEnum.Shortcut) || (srur.IpMask.IsInRange(sld.Result)))
                                        {
                                            sld.ProcessDocumentItem.AddAttribute("triggered", true);
                                            sld.ProcessDocumentItem.AddAttribute("result", sld.Result.ToString());
                                            action.Add(srur.GenericAction);
                                            if (srur.GenericAction.StopProcessing)
                                            {
                                                srur.GenericAction.TriggeredParent = ssur;
                                                result = AntiSpamStatusEnum.Spam;
                                                // Returning here still runs the finally block, so
                                                // the summary attributes record Spam.
                                                return result;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }
            finally
            {
                // Runs on every exit, including exceptions, so the summary item always records
                // that it was checked, whether any action was collected, and the final status.
                processDocumentItem.AddAttribute("checked", true);
                processDocumentItem.AddAttribute("triggered", action.Count > 0);
                processDocumentItem.AddAttribute("result", result.ToString());
            }
        }

        #region IDisposable Members

        public void Dispose()
        { }

        #endregion
    }

    /// <summary>
    /// Performs one DNS lookup on a thread-pool thread and exposes its answer and duration to Check
    /// once its event is signalled.
    /// </summary>
    class SurblLookupHandler
    {
        private AutoResetEvent _resetEvent;
        private IProcessDocumentItem _pdi;
        private String _lookup;
        private Object _sender;
        private IPAddress _result;
        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;

        public SurblLookupHandler(Object sender, IProcessDocumentItem pdi, String lookup, AutoResetEvent resetEvent)
        {
            _pdi = pdi;
            _lookup = lookup;
            _resetEvent = resetEvent;
            _sender = sender;
            _result = null;
        }

        public Object Sender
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
            // Both times start at DateTime.MinValue, so until ExecuteSync finishes this yields
            // TimeSpan.MaxValue, which Check reports as a timeout.
            get { return tStop > tStart ? tStop - tStart : TimeSpan.MaxValue; }
        }

        public IPAddress Result
        {
            get { return _result; }
        }

        /// <summary>
        /// The state argument is not read; the event given to the constructor is the one that gets
        /// signalled.
        /// </summary>
        public void ExecuteSync(Object state)
        {
            tStart = DateTime.Now;

            try
            {
                IPHostEntry host = QuariTo.Dns.Utils.GetHostEntry(_lookup);
                foreach (IPAddress address in host.AddressList)
                {
                    // Only the first address beginning with "127." is kept; if the answer has
                    // none, the result stays null.
                    if ((address != null) && (address.ToString().StartsWith("127.")))
                    {
                        _result = address;
                        break;
                    }
                }

            }
            catch
            {
            }
            // Any lookup exception is swallowed above and leaves the result null; the stop time
            // and the event are still set, so Check is not held until its timeout.
            tStop = DateTime.Now;
            _resetEvent.Set();
        }
    }
}
