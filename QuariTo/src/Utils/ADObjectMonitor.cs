using System;
using System.DirectoryServices;
using System.Threading;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{
	public class ADObjectMonitor : IDisposable {

        #region Variables

        private Timer scheduleTimer = null;

		private string path = "";
		private DateTime lastModified;

		public event EventHandler ObjectChanged;

		#endregion

		#region Constructors

        /// <summary>
        /// The new ADObjectMonitor object has been created and starts checking the object periodically for modification
        /// </summary>
        /// <param name="path">The full path of the object to watch in ADSI format. i.e. LDAP://OU=AlbeNix,DC=example,DC=com</param>
        public ADObjectMonitor(string path)
		{
            if (!path.ToUpper().StartsWith("LDAP://"))
            {
                path = path.Insert(0, "LDAP://");
            }

			Init(path);
		}

		public ADObjectMonitor(DirectoryEntry de)
		{
			if (de != null)
			{
				Init(de.Path);
			}
		}

		private void Init(string path)
		{
			try
			{
				this.path = path;

				if (!DirectoryEntry.Exists(this.path))
				{
					throw new Exception(string.Format("Invalid path '{0}'.", this.path));
				}

                lastModified = DateTime.MinValue;
                
                scheduleTimer = new Timer(scheduleTimer_Callback, null, new TimeSpan(0), Constants.timeSpanADModifiedCheckInterval);
			}
			catch (Exception ex)
			{
                ErrorReporting.Report(ErrorCodeEnum.FailedToStartTimerEvent,ex);
                throw ex;
			}

		}

		#endregion


        #region IDisposable Members

        public virtual void Dispose()
        {
            try
            {
                scheduleTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                scheduleTimer.Dispose();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.FailedToStopTimerEvent, ex);
            }
        }

        #endregion


        #region Helper functions

        private void scheduleTimer_Callback(Object oObjectState)
        {
            if (ObjectChanged != null)
            {
                DirectoryEntry de = null;
                try
                {
                    de = new DirectoryEntry(path);
                    
                    // since other instances on other servers could also be updating the AD, the RefreshCache needs to be called to make sure the AD property is queried again and not from cache
                    de.RefreshCache(new [] { "modifyTimeStamp"});
                    if (de.Properties.Contains("modifyTimeStamp"))
                    {
                        // Mono's LDAP gives the generalized time as text (yyyyMMddHHmmssZ).
                        object stamp = de.Properties["modifyTimeStamp"][0];
                        DateTime tmpLastModified = stamp is DateTime ? (DateTime)stamp : DateTime.ParseExact(stamp.ToString().Substring(0, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);

                        if (lastModified != DateTime.MinValue)
                        {
                            if (lastModified != tmpLastModified)
                            {
                                ObjectChanged(this, new EventArgs());
                            }
                        }

                        lastModified = tmpLastModified;
                    }
                }
                catch (Exception ex)
                {
                    ErrorReporting.Report(ex, path);
                }
                finally
                {
                    if (de != null)
                    {
                        de.Close();
                        de.Dispose();
                    }
                }
            }
        }
        #endregion

    }
}
