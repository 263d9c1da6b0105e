/*
 * Paces retries: callers poll RetryNow, which grants an attempt only once the interval has passed
 * since construction or the last grant, and stop when PermanentFailure reports the limit exceeded.
 */
using System;
using System.Net.Mail;
using QuariTo.Logging;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.MailBackup
{
	internal class MailBackupRetry
	{
		private TimeSpan retryInterval;
		private DateTime lastRetried;
		private int retryCount;
		private int maxRetryCount;
		
		public MailBackupRetry(int maxRetryCount, TimeSpan retryInterval)
		{
			this.retryInterval = retryInterval;
			this.lastRetried = DateTime.Now;
			this.retryCount = 1;
			this.maxRetryCount = maxRetryCount;
		}
		
		public int CurrentRetryCount
		{
			get
			{
				return this.retryCount;
			}
		}

		public bool RetryNow()
		{
			if (lastRetried.Add(retryInterval) < DateTime.Now)
			{
				retryCount++;
				lastRetried = DateTime.Now;
				return true;
			}
			return false;
		}
		
		public bool PermanentFailure()
		{
			// A max of -1 means unlimited; with max 3, the count starting at 1 exceeds it after
			// three grants.
			if (this.maxRetryCount != -1 && retryCount > maxRetryCount)
				return true;

			return false;
		}
		
	}
}
