using System;
using QuariTo.Data.Common;
using System.IO;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using System.Collections.Generic;
using System.Security.Cryptography;
using QuariTo.Common;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.Engine.Users
{
    public static class UserStatistics
    {
        private static object staticLock = new object();
        private static Dictionary<string, IUserStatisticsEntry> _entries = null;
        private static byte[] key = new byte[32];

        private static byte[] iv = new byte[16];

        /// <summary>
        /// Records a new User Statistic entry
        /// </summary>
        /// <param name="userCount">The number of licensed users at the time of the entry</param>
        public static void RecordEntry(int userCount)
        {
            try
            {
                string stamp = GetStamp(DateTime.Now);

                // Check if entry exists.
                if (!Entries.ContainsKey(stamp))
                {
                    lock (staticLock)
                    {
                        // Check if entry exists.
                        if (!Entries.ContainsKey(stamp))
                        {
                            // Create the entry.
                            Entries.Add(stamp, new UserStatisticsEntry(userCount));

                            // Save the file.
                            File.WriteAllBytes(FileName(DateTime.Now), Encrypt(BinarySerialize.ToBuffer(Entries)));
                        }
                    }
                }
            }
            catch
            {
                /* discard */
            }
        }

        /// <summary>
        /// Attempts to e-mail user statistics (if need be)
        /// </summary>
        /// <param name="log">Logging</param>
        /// <param name="dsm">Data session manager</param>
        /// <param name="installation">Installation</param>
        /// <returns>True if the statistics have been emailed (sent to queue).</returns>
        public static bool EmailReport(Logging.Log log, IDataSessionManager dsm, IInstallation installation)
        {
            DateTime lastemailed = DateTimeUtils.StrDateToDate(RegistryAccess.GetLMValue(installation.Computer.ProductType, "UserStatLastSent", new DateTime(2013, 1, 1).ToString("yyyyMMdd")));

            // Send once a month.
            if (lastemailed.Month != DateTime.Now.Month)
            {
                DateTime date = DateTime.Now;

                // Go to beginning of the current month,
                // subtracting a day each time does go over a year,
                // but that doesn't matter in this case.
                for (; date.Month == DateTime.Now.Month; date = date.Subtract(new TimeSpan(1, 0, 0, 0)))
                {
                    /*no function*/
                }

                var fname = FileName(date);

                if (File.Exists(fname))
                {
                    var sysnotify = new SystemEvents.SystemNotifciations(log, dsm, installation);
                    if (sysnotify.SendUserStatisticsReport(fname))
                    {
                        // Update registry to indicate report sent.
                        RegistryAccess.SetLMValue(installation.Computer.ProductType, "UserStatLastSent", DateTime.Now.ToString("yyyyMMdd"));
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the user stamp for the reference date time.
        /// </summary>
        /// <param name="refDate">Reference Date/Time</param>
        /// <returns>User stamp</returns>
        private static string GetStamp(DateTime refDate)
        {
            return string.Format("{0}{1}{2}{3}",
                    refDate.Hour,
                    refDate.Day,
                    refDate.Month,
                    refDate.Year);
        }

        /// <summary>
        /// Gets the list of entries
        /// </summary>
        private static Dictionary<string, IUserStatisticsEntry> Entries
        {
            get
            {
                if (_entries == null)
                {
                    lock (staticLock)
                    {
                        if (_entries == null)
                        {
                            string fname = FileName(DateTime.Now);

                            if (File.Exists(fname))
                                _entries = (Dictionary<string, IUserStatisticsEntry>)BinarySerialize.ToObject(Decrypt(File.ReadAllBytes(fname)));
                            else
                                _entries = new Dictionary<string, IUserStatisticsEntry>();
                        }
                    }
                }

                return _entries;
            }
        }

        /// <summary>
        /// Gets the filename for reference date time.
        /// </summary>
        /// <param name="refDate">Reference Date/Time</param>
        private static string FileName(DateTime refDate)
        {
            // Path
            string outputdir = Path.Combine(AlbeNix.Email.Common.ProductInformation.GetPath(
                (QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), 
                AlbeNixPathEnum.Logs), "UserStat");

            if (!Directory.Exists(outputdir))
                Directory.CreateDirectory(outputdir);

            return Path.Combine(outputdir, String.Format("ppe9_userstat_{0}_{1}.dat", refDate.Month, refDate.Year));
        }

        private static byte[] Decrypt(byte[] src)
        {
            try
            {

                byte[] byte_src = src;
                byte[] byte_out = new byte[byte_src.Length];

                RijndaelManaged rijn = new RijndaelManaged();
                MemoryStream mem = new MemoryStream(byte_src);
                CryptoStream crypt = new CryptoStream(mem, rijn.CreateDecryptor(key, iv), CryptoStreamMode.Read);

                try
                {
                    crypt.Read(byte_out, 0, byte_out.Length);
                    crypt.FlushFinalBlock();
                }
                catch
                {
                    /* discard */
                }
                finally
                {
                    mem.Close();
                    crypt.Close();
                }

                return byte_out;
            }
            catch
            {
                return null;
            }
        }

        private static byte[] Encrypt(byte[] src)
        {
            byte[] byte_src = src;
            byte[] byte_out = new byte[0];

            MemoryStream mem = new MemoryStream();
            RijndaelManaged rijn = new RijndaelManaged();
            CryptoStream crypt = new CryptoStream(mem, rijn.CreateEncryptor(key, iv), CryptoStreamMode.Write);

            try
            {
                crypt.Write(byte_src, 0, byte_src.Length);
                crypt.FlushFinalBlock();

                byte_out = mem.ToArray();
            }
            finally
            {
                mem.Close();
                crypt.Close();
            }

            return byte_out;
        }
    }

    /// <summary>
    /// A user statistic entry
    /// </summary>
    [Serializable]
    public class UserStatisticsEntry : IUserStatisticsEntry
    {
        private int _userCount;
        private DateTime _date;

        /// <summary>
        /// Constructor for a new entry
        /// </summary>
        /// <param name="userCount">The number of licensed users</param>
        public UserStatisticsEntry(int userCount)
        {
            _date = DateTime.Now;
            _userCount = userCount;
        }

        /// <summary>
        /// Gets the date stamp of the statistic entry
        /// </summary>
        public DateTime DateStamp
        {
            get
            {
                return _date;
            }
        }

        /// <summary>
        /// Gets the number of users licensed
        /// </summary>
        public int UserCount
        {
            get
            {
                return _userCount;
            }
        }
    }
}
