/*
 * Exposes Bayesian spam scoring as a remotable object: each call wraps its input in a new
 * AnalyzerCommand, subscribes to its status and completion events, runs it and relays those events
 * to this object's own subscribers. Analyze runs the command through Execute and reports only
 * whether that call threw. The AnalyzeSync overloads run ExecuteSync and return the command's
 * SpamScore directly, or 0 when anything throws. Completion of any command also stores its score
 * in a field shared by all calls, which Score reads.
 */
using System;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Interfaces;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
    /// <summary>
    /// Summary description for Analyzer. Publicly accessible class
    /// </summary>
    public class Analyzer : MarshalByRefObject , IAnalyzer
    {
        /// <summary>
        /// Returning null gives the remoting lease no expiry, so lifetime management never
        /// disconnects this object while clients hold a proxy to it.
        /// </summary>
        override public object InitializeLifetimeService()  
        {  
            return null; // means lives forever!  
        }  

        #region Event Definitions

        public event StatusChangedEventHandler StatusChanged;
        public event CompletedEventHandler Completed;

        #endregion

        #region public methods

        /// <summary>
        /// Set only in cmd_Completed, so it holds the score of the command that completed most
        /// recently on this instance, and it stays 0 until one completes.
        /// </summary>
        private double _Score;

        public double Score
        {
            get
            {
                return _Score;
            }
        }

        /// <summary>
        /// Analyze the email
        /// </summary>
        /// <param name="data"></param>
        public bool Analyze(byte[] data)
        {
            try
            {
                AnalyzerCommand command = new AnalyzerCommand(data);
                command.StatusChanged += new StatusChangedEventHandler(cmd_StatusChanged);
                command.Completed += new CommandCompletedEventHandler(cmd_Completed);
                // The true result only means Execute returned without throwing; the score and
                // verdict reach callers through the Completed event and the Score property.
                command.Execute();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Failed to Analyze", ex);
                return false;
            }
        }

        /// <summary>
        /// Analyze the email
        /// </summary>
        /// <param name="data"></param>
        public double AnalyzeSync(byte[] data)
        {
            try
            {
                AnalyzerCommand command = new AnalyzerCommand(data);
                command.StatusChanged += new StatusChangedEventHandler(cmd_StatusChanged);
                command.Completed += new CommandCompletedEventHandler(cmd_Completed);
                command.ExecuteSync();

                // SpamScore keeps its default of 0 when the command failed before scoring, because
                // DoWork catches its own errors instead of throwing.
                return command.SpamScore;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public double AnalyzeSync(ADODB.Stream stm)
        {
            try
            {
                AnalyzerCommand command = new AnalyzerCommand(stm);
                command.StatusChanged += new StatusChangedEventHandler(cmd_StatusChanged);
                command.Completed += new CommandCompletedEventHandler(cmd_Completed);
                command.ExecuteSync();

                return command.SpamScore;
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Failed to Analyze", ex);
                return 0;
            }

        }

        public double AnalyzeSync(string subjectContent, string subjectCharset, string htmlContent, string htmlCharset, string plainContent, string plainCharset )
        {
            try
            {
                // The three sections are built here directly, so DoWork takes this object as
                // already decoded; only the subject charset later decides the language and
                // parameter set.
                DecodedEmail email = new DecodedEmail();
                email.Subject = new DecodedEmail.EmailSection("SUBJECT");
                email.Subject.Content = subjectContent;
                email.Subject.Charset = subjectCharset;
                email.HtmlBody = new DecodedEmail.EmailSection("HTMLBODY");
                email.HtmlBody.Content = htmlContent;
                email.HtmlBody.Charset = htmlCharset;
                email.TextBody = new DecodedEmail.EmailSection("TEXTBODY");
                email.TextBody.Content = plainContent;
                email.TextBody.Charset = plainCharset;
                
                AnalyzerCommand command = new AnalyzerCommand(email);

                command.StatusChanged += new StatusChangedEventHandler(cmd_StatusChanged);
                command.Completed += new CommandCompletedEventHandler(cmd_Completed);
                command.ExecuteSync();

                return command.SpamScore;
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Failed to Analyze", ex);
                return 0;
            }
        }
        #endregion

        #region private methods

        private void cmd_StatusChanged(object sender, StatusEventArgs e)
        {
            OnStatusChanged(sender,e);
        }

        private void OnStatusChanged(object sender, QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.StatusEventArgs e)
        {
            if (StatusChanged != null)
            {
                StatusChanged(sender, e);
            }
        }

        private void cmd_Completed(object sender, EventArgs e)
        {
            AnalyzerCommand command = (AnalyzerCommand)sender;
            // The sender is expected to be an AnalyzerCommand created by one of the methods above;
            // progress is reported as 1 and the verdict is copied from the command.
            StatusEventArgs args = new StatusEventArgs(command.Id,BayesianStatus.Completed,1,command.Result);
            _Score = command.SpamScore;
            OnCompleted(sender,args);
        }

        private void OnCompleted(object sender, StatusEventArgs e)
        {
            if (Completed != null)
            {
                Completed(sender, e);
            }
        }
        #endregion

    }
}
