/*
 * Feeds emails to a Bayesian learner, either as raw bytes or as subject, HTML and plain-text
 * sections with their charsets. Each call builds one LearnerCommand, subscribes to its events and
 * runs it. The Learn overloads limit concurrency through a semaphore that all instances share, and
 * give up after half a second. The LearnSync overloads call ExecuteSync and skip that limit. Each
 * command's status and completion events are re-raised through this object's own events, and any
 * exception becomes a false return.
 */
using System;
using System.Data;
using System.IO;

using System.Security.Cryptography;

using System.Text;
using System.Threading;
using Settings = QuariTo.AlbeNix.Email.Common.Settings.Settings;

using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Interfaces;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
	public class Learner : System.MarshalByRefObject, ILearner
	{
		public event StatusChangedEventHandler StatusChanged;
		public event CompletedEventHandler Completed;

	    /// <summary>
	    /// Static, so every Learner in the process draws from the same permits. The first
	    /// constructor creates it with the configured concurrency limit as both the initial and the
	    /// maximum count.
	    /// </summary>
	    private static Semaphore _sem = null;

		public Learner()
		{
            if (_sem == null)
            {
                _sem = new Semaphore(Settings.Default.BayesianMaxConcurentLearnings, Settings.Default.BayesianMaxConcurentLearnings);
            }
		}

		public override object InitializeLifetimeService()
		{
			// A null lease makes this remoting object live indefinitely, so idle time does not
			// disconnect clients that still hold proxies.
			return null;
		}

		public bool Learn(byte[] data, int type)
		{
			bool duplicate = false;
			return this.Learn(data, type, out duplicate);
		}

		/// <summary>
		/// The out flag is set to false up front and never changed; the shorter overload discards
		/// it. The method returns true once Execute returns without throwing.
		/// </summary>
		public bool Learn(byte[] data, int type, out bool duplicate)
		{
			duplicate = false;

			try
			{
                // Waits at most 500 ms for a permit; on timeout the email is not learned and false
                // is returned.
                if (!_sem.WaitOne(500, false))
                {
                    return false;
                }

				LearnerCommand cmd = new LearnerCommand(data, type);
				cmd.StatusChanged += new StatusChangedEventHandler(this.cmd_StatusChanged);
				cmd.Completed +=new QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.CommandCompletedEventHandler(cmd_Completed);

                cmd.Execute();
                // The permit is released only after Execute returns, so it is held for the whole
                // command run.
                _sem.Release();
				return true;
			}
			catch(Exception ex)
			{
                return false;
			}
		}

		public bool Learn(string subjectContent, string subjectCharset, 
			string htmlContent, string htmlCharset, string plainContent, string plainCharset, int type)
		{
			bool duplicate = false;
			return this.Learn(subjectContent, subjectCharset, htmlContent, htmlCharset, plainContent, plainCharset, type, out duplicate);
		}

		public bool Learn(string subjectContent, string subjectCharset, 
			string htmlContent, string htmlCharset, string plainContent, string plainCharset, int type, out bool duplicate)
		{
			duplicate = false;
			
			try
			{
                if (!_sem.WaitOne(500, false))
                {
                    return false;
                }

				// Each section gets a fixed name (SUBJECT, HTMLBODY or TEXTBODY) and takes the
				// content and charset exactly as passed.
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
			
				LearnerCommand cmd = new LearnerCommand(email, type);
				cmd.StatusChanged += new StatusChangedEventHandler(this.cmd_StatusChanged);
				cmd.Completed +=new QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.CommandCompletedEventHandler(cmd_Completed);

                cmd.Execute();
                _sem.Release();
			}
			catch(Exception ex)
			{
				return false;
			}
			
			return true;
		}

		public bool LearnSync(byte[] data, int type)
		{
			bool duplicate = false;
			return this.LearnSync(data, type, out duplicate);
		}

		/// <summary>
		/// Works like Learn but calls ExecuteSync and takes no permit, so the concurrency limit
		/// never refuses these calls.
		/// </summary>
		public bool LearnSync(byte[] data, int type, out bool duplicate)
		{
			duplicate = false;

			try
			{
				LearnerCommand cmd = new LearnerCommand(data, type);
				cmd.StatusChanged += new StatusChangedEventHandler(this.cmd_StatusChanged);
				cmd.Completed +=new QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.CommandCompletedEventHandler(cmd_Completed);
	
				cmd.ExecuteSync();
				return true;
			}
			catch(Exception ex)
			{
				return false;
			}		
		}

		public bool LearnSync(string subjectContent, string subjectCharset, 
			string htmlContent, string htmlCharset, string plainContent, string plainCharset, int type) 
		{
			bool duplicate = false;
			return this.LearnSync(subjectContent, subjectCharset, htmlContent, htmlCharset, plainContent, plainCharset, type, out duplicate);
		}

		public bool LearnSync(string subjectContent, string subjectCharset, 
			string htmlContent, string htmlCharset, string plainContent, string plainCharset, int type, out bool duplicate)
		{
			duplicate = false;
			
			try
			{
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
			
				LearnerCommand cmd = new LearnerCommand(email, type);
				cmd.StatusChanged += new StatusChangedEventHandler(this.cmd_StatusChanged);
				cmd.Completed +=new QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.CommandCompletedEventHandler(cmd_Completed);
	
				cmd.ExecuteSync();
			}
			catch(Exception ex)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Takes an already decoded email, so no sections are built here; this overload has no
		/// duplicate flag.
		/// </summary>
		public bool LearnSync(DecodedEmail data, int type)
		{  
			try
			{
				LearnerCommand cmd = new LearnerCommand(data, type);
				cmd.StatusChanged += new StatusChangedEventHandler(this.cmd_StatusChanged);
				cmd.Completed +=new QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.CommandCompletedEventHandler(cmd_Completed);
	
				cmd.ExecuteSync();
				return true;
			}
			catch(Exception ex)
			{
				return false;
			}		
		}

		/// <summary>
		/// Only writes an info line to the log; this method does nothing else.
		/// </summary>
		public void FlushCache() {
			Bayesian.Common.Logger.Log.Info("Learner - FlushCache...");
		}

		private void cmd_StatusChanged(object sender, StatusEventArgs e) 
		{
			this.OnStatusChanged(sender, e);
		}

		/// <summary>
		/// Re-raises the command's status with the command as sender and its args unchanged; with
		/// no subscribers the status is dropped.
		/// </summary>
		private void OnStatusChanged(object sender, StatusEventArgs e) 
		{
			if(this.StatusChanged != null) 
			{
				this.StatusChanged(sender, e);
			}
			return;
		}

		private void cmd_Completed(object sender, EventArgs e) 
		{
			// Casts the sender to the LearnerCommand this class subscribed to. The incoming args
			// are ignored and replaced by new ones built from the command's Id with fixed status
			// and result values.
			LearnerCommand cmd = (LearnerCommand)sender;
			StatusEventArgs status = new StatusEventArgs(cmd.Id, BayesianStatus.InFlight, 1, BayesianResult.OK);
			this.OnCompleted(sender, status);
			return;
		}

		private void OnCompleted(object sender, StatusEventArgs e) 
		{
			if(this.Completed != null) 
			{
				this.Completed(sender, e);
			}
			return;
		}
		
		private bool IsDuplicate(string buf) 
		{
			// Encoding.Default turns the string into bytes, so the bytes depend on the platform's
			// default code page.
			return this.IsDuplicate(Encoding.Default.GetBytes(buf));
		}

		private bool IsDuplicate(byte[] buf) 
		{
			HashAlgorithm hashalg = HashAlgorithm.Create();
			return false;
		}

		private string B2S(byte[] buf) 
		{
			// Appends each byte as two lowercase hex digits, so 0x0A, 0xFF becomes "0aff". The
			// string is twice the array length, and an empty array gives an empty string.
			StringBuilder hexFileHash = new StringBuilder();
			foreach (byte b in buf) 
			{
				hexFileHash.Append(b.ToString("x2").ToLower());
			}
			return hexFileHash.ToString();
		}
	}
}
