/*
 * Builds a list of distinct string tokens from a decoded email by running tokenizing procedures
 * over its subject, then its plain text body, then its HTML body. For each part that has content,
 * it fetches the procedures for that part's content type and charset, runs each one, and waits
 * until every started procedure has reported completion. The Completed handler merges each
 * procedure's tokens into Tokens and clears its id from the pending list that the wait loops
 * watch. LoadEmail must come before Tokenize; otherwise every part is skipped and Tokens stays
 * empty.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
    public class Tokenizer
    {
        /// <summary>
        /// Filled across all three parts and never cleared here; callers read it after Tokenize
        /// returns.
        /// </summary>
        public List<string> Tokens = new List<string>();
        /// <summary>
        /// Ids of procedures that were started but whose Completed handler has not yet run. Each
        /// part's wait loop blocks until this list is empty.
        /// </summary>
        private readonly List<Guid> ProcedureGuids = new List<Guid>();
        private DecodedEmail Email;


        public void LoadEmail(DecodedEmail email)
        {
            this.Email = email;
        }

        /// <summary>
        /// This function get the tokens for the decoded email.
        /// The function get the patterns for the tokenizing, and tokenize the subject, bodies and so on.
        /// </summary>
        public void Tokenize(IDataSession ds)
        {
            // Any failure from any part is logged, then rethrown wrapped in one Exception with the
            // original as its inner exception.
            try
            {
                TokenizeSubject(ds);
                TokenizeBody(ds);
                TokenizeHtmlBody(ds);
            }
            catch (Exception e)
            {
                QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Logger.Log.Error("Tokenizing exception!", e);
                throw new Exception("Tokenizing exception", e);
            }
        }

        /// <summary>
        /// Select and tokenize all the tokenizing procedures for the subject
        /// </summary>
        private void TokenizeSubject(IDataSession ds)
        {
            // A missing email, missing subject or empty subject content returns before any
            // procedures are fetched.
            if (Email == null || Email.Subject == null || string.IsNullOrEmpty(Email.Subject.Content))
                return;

            List<ProcedureParams> procParams = CommonData.CachedData.GetProceduresForEmailPart(ds,
                QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums.ContentType.Subject,
                Email.Subject.Charset);

            foreach (ProcedureParams param in procParams)
            {
                TokenizingProcedure procedure = new TokenizingProcedure(ds, param);
                procedure.Content = this.Email.Subject.Content;                
                procedure.Completed += new CommandCompletedEventHandler(proc_Completed);
                // The id is added before ExecuteSync, so a Completed event raised during the call
                // finds the id and removes it.
                ProcedureGuids.Add(procedure.Id);
                procedure.ExecuteSync();
            }
            // Returns only after every procedure started for this part has been removed by
            // proc_Completed, polling once per millisecond.
            while (ProcedureGuids.Count > 0)
            {
                System.Threading.Thread.Sleep(1);
            }
            return;
        }

        /// <summary>
        /// Select and tokenize all the tokenizing procedures for the body
        /// </summary>
        private void TokenizeBody(IDataSession ds)
        {
            if (Email == null || Email.TextBody == null || string.IsNullOrEmpty(Email.TextBody.Content))
                return;

            List<ProcedureParams> procParams = CommonData.CachedData.GetProceduresForEmailPart(ds,
                QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums.ContentType.Body,
                Email.TextBody.Charset);

            foreach (ProcedureParams param in procParams)
            {
                TokenizingProcedure procedure = new TokenizingProcedure(ds, param);
                procedure.Content = this.Email.TextBody.Content;
                
                procedure.Completed += new CommandCompletedEventHandler(proc_Completed);
                ProcedureGuids.Add(procedure.Id);
                procedure.ExecuteSync();
            }
            while (ProcedureGuids.Count > 0)
            {
                System.Threading.Thread.Sleep(1);
            }
            return;
        }


        /// <summary>
        /// Runs last, so its new tokens are appended after those from the subject and the text
        /// body.
        /// </summary>
        private void TokenizeHtmlBody(IDataSession ds)
        {
            if (Email == null || Email.HtmlBody == null || string.IsNullOrEmpty(Email.HtmlBody.Content))
                return;

            List<ProcedureParams> procParams = CommonData.CachedData.GetProceduresForEmailPart(ds,
                QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums.ContentType.HtmlBody,
                Email.HtmlBody.Charset);

            foreach (ProcedureParams param in procParams)
            {
                TokenizingProcedure procedure = new TokenizingProcedure(ds, param);
                procedure.Content = this.Email.HtmlBody.Content;
                procedure.Completed += new CommandCompletedEventHandler(proc_Completed);
                ProcedureGuids.Add(procedure.Id);
                procedure.ExecuteSync();
            }
            while (ProcedureGuids.Count > 0)
            {
                System.Threading.Thread.Sleep(1);
            }
            return;
        }

        void proc_Completed(object sender, EventArgs e)
        {
            TokenizingProcedure procedure = (TokenizingProcedure)sender;
            // The cast above throws for any sender that is not a TokenizingProcedure; this check
            // only covers a null sender.
            if (procedure != null)
            {
                foreach (string token in procedure.Tokens)
                {
                    // Keeps first-seen order without duplicates across procedures and parts. For
                    // example, if procedure A yields "x","y" and B yields "y","z", Tokens becomes
                    // "x","y","z".
                    if (!Tokens.Contains(token))
                    {
                        Tokens.Add(token);
                    }
                }
                // Removing the id is what lets the waiting loop for the current part finish.
                ProcedureGuids.Remove(procedure.Id);
            }
            return;
        }
    }
}
