/*
 * Scores a parsed email with a Bayesian analyzer and trains a Bayesian learner on messages,
 * recording attributes under a "BAYESIAN" child of the given process document item and wrapping
 * the work in a StopWatch on that child. Check and Learn reload the "PPE_BAYESIAN" setting on
 * every call and return early when it is missing or its enable flag is off, while Add trains
 * without reading settings. Every method sends the subject plus either the HTML body or the
 * plain-text body, with an empty string in place of the other.
 */
using System;
using System.Text;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using BayesianFilter = QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;


namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    public class BayesianLookup : IDisposable
    {
        private IDataSessionManager _dsm;
        IInstallation _installation;

        public BayesianLookup(IDataSessionManager dsm, IInstallation installation)
        {
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// The returned status is always the fork's incoming AntiSpamStatus. The verdict travels
        /// only through action, which is non-null when the score reaches ThresholdScore and a
        /// generic action id is configured.
        /// </summary>
        public AntiSpamStatusEnum Check(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, out IGenericAction action)
        {
            // Assigned first because the finally block reads action on every exit path, including
            // the early returns below.
            action = null;

            IProcessDocumentItem item = pdi.GetOrAddItem("BAYESIAN");
            AntiSpamStatusEnum inputres = fork.AntiSpamStatus;
            try
            {
                using (StopWatch sw = new StopWatch(item))
                {
                    using (TableSettings tblset = new TableSettings(_installation, _dsm))
                    {
                        ISetting bset = tblset.GetSettingByName("PPE_BAYESIAN");
                        if (bset == null)
                        {
                            return inputres;
                        }

                        IBayesianFilter bayesianSettings = (IBayesianFilter)bset.Data;
                        item.AddAttribute("checked", bayesianSettings.EnableProtection);
                        if (!bayesianSettings.EnableProtection)
                        {
                            item.AddAttribute("message", "Bayesian filtering is disabled");
                            return inputres;
                        }

                        // This logs Threshold, while the comparison further down uses
                        // ThresholdScore.
                        item.AddAttribute("threshold", bayesianSettings.Threshold.ToString());

                        // The analyzer is obtained through RemoteUtils for the installation's
                        // computer, so scoring depends on that endpoint being reachable.
                        BayesianFilter.Analyzer analyzer = (BayesianFilter.Analyzer)RemoteUtils.Connect(_installation.Computer, typeof(BayesianFilter.Analyzer),
                            QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);

                        // For an Html message the HTML body goes in the HTML slot and "" in the
                        // plain slot, and for any other format the reverse. The subject is
                        // labelled with Encoding.Default's name, and both body slots with the
                        // parser's body encoding.
                        double score = analyzer.AnalyzeSync(fork.Parser.Subject, Encoding.Default.EncodingName,
                            fork.Parser.EmailBodyFormat == EmailBodyTypeEnum.Html ? fork.Parser.HtmlBody : "", fork.Parser.EmailBodyEncoding.EncodingName,
                            fork.Parser.EmailBodyFormat != EmailBodyTypeEnum.Html ? fork.Parser.PlainTextBody : "", fork.Parser.EmailBodyEncoding.EncodingName);

                        item.AddAttribute("score", score.ToString());

                        // The comparison is inclusive, so a score of 0.9 against a ThresholdScore
                        // of 0.9 selects the action.
                        if (score >= bayesianSettings.ThresholdScore)
                        {
                            // With no action id configured, only an "error" attribute is written,
                            // action stays null and "triggered" is recorded as false.
                            if (bayesianSettings.GenericActionId == null)
                            {
                                item.AddAttribute("error", "No caegory configured");
                            }
                            else
                            {
                                using (TableGenericAction action_tbl = new TableGenericAction(_installation, _dsm))
                                {
                                    action = action_tbl.GetGenericActionByID(bayesianSettings.GenericActionId.Value);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs after early returns and exceptions too, so "triggered" and "result" are
                // written even when settings are absent. Exceptions still propagate to the caller.
                item.AddAttribute("triggered", action != null);
                item.AddAttribute("result", inputres.ToString());
            }
            return inputres;
        }

        /// <summary>
        /// Learn always trains the message as legitimate, and only when EnableLearning is set.
        /// </summary>
        public void Learn(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
        {
            IProcessDocumentItem item = pdi.GetOrAddItem("BAYESIAN");
            using (StopWatch sw = new StopWatch(item))
            {
                using (TableSettings tblset = new TableSettings(_installation, _dsm))
                {
                    ISetting bset = tblset.GetSettingByName("PPE_BAYESIAN");
                    if (bset == null)
                    {
                        return;
                    }

                    IBayesianFilter bayesianSettings = (IBayesianFilter)bset.Data;

                    // Recorded before the flag check, so the attribute appears even when learning
                    // is off.
                    item.AddAttribute("teach", bayesianSettings.EnableLearning);

                    if (!bayesianSettings.EnableLearning)
                    {
                        return;
                    }

                    BayesianFilter.Learner l = new BayesianFilter.Learner();

                    l.Learn(fork.Parser.Subject, Encoding.Default.EncodingName,
                        fork.Parser.EmailBodyFormat == EmailBodyTypeEnum.Html ? fork.Parser.HtmlBody : "",
                        fork.Parser.EmailBodyEncoding.EncodingName,
                        fork.Parser.EmailBodyFormat != EmailBodyTypeEnum.Html ? fork.Parser.PlainTextBody : "",
                        fork.Parser.EmailBodyEncoding.EncodingName,
                        (int)BayesianFilter.LearnTypeEnum.Legit);
                }
            }
        }

        /// <summary>
        /// Add bypasses the PPE_BAYESIAN setting and trains as Legit when addToLegitimate is true,
        /// otherwise as Spam.
        /// </summary>
        public void Add(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, Boolean addToLegitimate)
        {
            IProcessDocumentItem item = pdi.GetOrAddItem("BAYESIAN");
            using (StopWatch sw = new StopWatch(item))
            {
                BayesianFilter.Learner l = new BayesianFilter.Learner();

                l.Learn(fork.Parser.Subject, Encoding.Default.EncodingName,
                    fork.Parser.EmailBodyFormat == EmailBodyTypeEnum.Html ? fork.Parser.HtmlBody : "",
                    fork.Parser.EmailBodyEncoding.EncodingName,
                    fork.Parser.EmailBodyFormat != EmailBodyTypeEnum.Html ? fork.Parser.PlainTextBody : "",
                    fork.Parser.EmailBodyEncoding.EncodingName,
                    addToLegitimate ? (int)BayesianFilter.LearnTypeEnum.Legit : (int)BayesianFilter.LearnTypeEnum.Spam);
            }
        }
        #region IDisposable Members

        /// <summary>
        /// The settings tables and analyzer are created inside each call, so there is nothing held
        /// here to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
