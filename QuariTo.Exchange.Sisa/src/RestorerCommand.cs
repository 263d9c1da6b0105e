/*
 * Restores one message, given as raw bytes, into a named folder of a mailbox on Exchange. DoWork
 * first settles the server version for the mailbox: from a process-wide cache, then a registry
 * override, then Active Directory. It uses that version to pick a transport: ExOLEDB (an ADODB
 * record and stream at the mailbox URL) for Exchange 2000 and 2003, EWS through Exchange2007 or
 * Exchange2010 for 2010 and 2013, and either one for 2007 depending on a registry switch. Both
 * paths report through the public Success field, which stays false when no version is found or a
 * step throws. Exceptions are logged inside each path, but a failed nickname lookup in DoWork
 * propagates.
 */
using System;
using System.Collections;

using QuariTo.Common;
using QuariTo.Logging;

using ADODB;

namespace QuariTo.Exchange.Sisa
{
    /// <summary>
    /// Each instance handles one restore. _samAccountName and _exchangeVersion are reset at the
    /// start of DoWork, so the version lookup is redone on every run.
    /// </summary>
    class RestorerCommand : Command
    {
        #region Constants
        const int OPEN = 1;
        #endregion Constants

        #region Declarations
        /// <summary>
        /// Shared by every RestorerCommand in the process and keyed by the mailbox string exactly
        /// as passed. The same user given once as an account name and once as an address is
        /// therefore detected twice. Only versions found through Active Directory are stored.
        /// </summary>
        static readonly Hashtable _exchangeVersions = new Hashtable();
        /// <summary>
        /// Maps an account name to its primary SMTP address, so repeated EWS restores for one
        /// account query Active Directory once.
        /// </summary>
        static readonly Hashtable _emailAddresses = new Hashtable();
        string _mailbox;
        string _samAccountName;
        string _folderName;
        ActiveDirectory.ExchangeVersion _exchangeVersion;
        readonly byte[] _data;
        /// <summary>
        /// Result of the last run. It stays false until a restore path finishes writing the item.
        /// </summary>
        public bool Success = false;
        #endregion Declaration

        #region Constructor
        public RestorerCommand(Log log, string mailbox, string folderName, byte[] data)
            : base(log)
        {
            _mailbox = mailbox;
            _folderName = folderName;
            _data = data;
        }
        #endregion Constructor

        #region Overridden Methods
        protected override void DoWork()
        {
            // Starts as the raw mailbox string. Only the Active Directory branch replaces an
            // address containing @ with its mail nickname; in the cache and registry branches, the
            // mailbox string is kept as given and is what ExOLEDB then uses.
            _samAccountName = _mailbox;
            _exchangeVersion = ActiveDirectory.ExchangeVersion.Unknown;

            if (_exchangeVersions.ContainsKey(_mailbox))
            {
                _exchangeVersion = (ActiveDirectory.ExchangeVersion)_exchangeVersions[_mailbox];
                _log.DebugFormat("Got Exchange Server version '{0}' for for mailbox '{1}' from cache", _exchangeVersion, _mailbox);
            }
            else if (Registry.RegistryAccess.GetLMValue
                        ((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName),
                        Constants.regSisaExchangeVersion, "").Length > 0)
            {
                // Example: a value of 2013 maps to Ex2k10 and leads to EWS. Any value outside the
                // five cases leaves Unknown, so neither path runs and Success stays false. A
                // registry result is not cached, so it is read on every run.
                string version = Registry.RegistryAccess.GetLMValue
                        ((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName),
                        Constants.regSisaExchangeVersion, "");
                switch (version)
                {
                    case "2000":
                        _exchangeVersion = ActiveDirectory.ExchangeVersion.Ex2k;
                        break;
                    case "2003":
                        _exchangeVersion = ActiveDirectory.ExchangeVersion.Ex2k3;
                        break;
                    case "2007":
                        _exchangeVersion = ActiveDirectory.ExchangeVersion.Ex2k7;
                        break;
                    case "2010":
                    case "2013":
                        _exchangeVersion = ActiveDirectory.ExchangeVersion.Ex2k10;
                        break;
                }

                _log.DebugFormat("Got Exchange Server version '{0}' from registry", _exchangeVersion);
            }
            else
            {
                _log.DebugFormat("Detecting Exchange Server version for for mailbox '{0}'", _mailbox);
                if (_mailbox.Contains("@"))
                {
                    // A failed lookup throws out of DoWork itself, bypassing the exception
                    // handling inside both restore paths.
                    if (!ActiveDirectory.TryGetMailNickname(_mailbox, out _samAccountName))
                        throw new Exception(string.Format("Failed to find samAccountName for mailbox '{0}'", _mailbox));
                }

                _exchangeVersion = ActiveDirectory.GetExchangeVersion(_samAccountName);

                // Another command may have added the same mailbox between the ContainsKey check
                // and here. The duplicate-key exception is swallowed, and the first stored value
                // is kept.
                try { _exchangeVersions.Add(_mailbox, _exchangeVersion); }
                catch { }

                _log.DebugFormat("Got Exchange Server version '{0}' for for mailbox '{1}'", _exchangeVersion, _mailbox);
            }


            // Ex2k and Ex2k3 always take ExOLEDB, and Ex2k10 always takes EWS. Ex2k7 takes ExOLEDB
            // only when the Sisa_Ex2k7_EWS lookup, given true as its default argument, returns
            // false. The second condition reads the registry again rather than reusing the first
            // result.
            if (_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k ||
                _exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k3 ||
                (_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k7
                && !Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaEx2k7EWS, true)))
            {
                DoWork_ExOLEDB();
            }
            else if ((_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k7
                && Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaEx2k7EWS, true))
                || _exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k10)
            {
                DoWork_EWS();
            }
            else
            {
                _log.DebugFormat("No Exchange server version found for mailbox '{0}'", _mailbox);
            }
        }

        /// <summary>
        /// A mailbox without @ is resolved to an SMTP address from its account name, first through
        /// the shared cache and then through Active Directory. _mailbox is overwritten with that
        /// address, so later steps and log lines use it.
        /// </summary>
        protected void DoWork_EWS()
        {
            try
            {
                _log.DebugFormat("Running restore using EWS");

                if (!_mailbox.Contains("@"))
                {
                    if (!_emailAddresses.ContainsKey(_samAccountName))
                    {
                        _mailbox = ActiveDirectory.GetSmtpPrimaryEmailAddress(_samAccountName);
                        _emailAddresses.Add(_samAccountName, _mailbox);
                        _log.DebugFormat("Got email address '{0}' for account '{1}' (From AD)", _mailbox, _samAccountName);
                    }
                    else
                    {
                        _mailbox = (string)_emailAddresses[_samAccountName];
                        _log.DebugFormat("Got email address '{0}' for account '{1}' (From cache)", _mailbox, _samAccountName);
                    }
                }

                string exchangeServer = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaOverrideExchangeServer, "");
                // An empty result is still passed on to CreateItem; only a non-empty one is logged
                // as an override.
                if (!string.IsNullOrEmpty(exchangeServer))
                    _log.DebugFormat("Overriding Exchange server: {0}", exchangeServer);

                // Any version reaching this point other than Ex2k7 is Ex2k10, which uses
                // Exchange2010.
                if (_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k7)
                {
                    using (Exchange2007 exchangeItem = new Exchange2007(_mailbox))
                    {
                        exchangeItem.CreateItem(_folderName, _data, exchangeServer);
                    }
                    // Set only after the using block has disposed the client without throwing.
                    Success = true;
                }
                else
                {
                    using (Exchange2010 exchangeItem = new Exchange2010(_mailbox))
                    {
                        exchangeItem.CreateItem(_folderName, _data, exchangeServer);
                    }
                    Success = true;
                }
            }
            #region Exception handling
            catch (Exception ex)
            {
                _log.Error("RestorerCommand Exception!", ex);
                // A failed EWS restore reports false.
                Success = false;
            }
            #endregion
        }

        /// <summary>
        /// Writes the message as a new .eml item under the mailbox URL that Context resolves from
        /// the account name, using ADODB objects obtained through Sisa helpers. Whatever happens,
        /// the finally block closes and releases every COM object that was created.
        /// </summary>
        protected void DoWork_ExOLEDB()
        {
            ADODB.Connection connection = null;
            ADODB.Record record = null;
            ADODB.Stream stream = null;
            string url;

            try
            {
                url = Context.GetMailboxUrl(_samAccountName);
                if (url == null || url.Length == 0)
                    throw new Exception(string.Format("No URL found for '{0}'...", _mailbox));

                // Backslashes become forward slashes because the item URL is built below by
                // appending segments with /.
                url = url.Replace("\\", "/");

                _log.InfoFormat("RestorerCommand - Opening connection [{0}]", url);
                connection = Sisa.GetConnection(url);

                // The name comes from the time to hundredths of a second plus a unique suffix, so
                // two restores in the same hundredth do not collide.
                url = string.Format("{0}/{1}/{2}_{3}.eml", url, _folderName, DateTime.Now.ToString("yyyyMMddHHmmssff"), Guid.NewGuid().ToString("N"));
                // The file name is 16 timestamp digits, an underscore and the 32 hex digits of the
                // GUID in N format, so the URL ends in the folder, a slash, a 49-character name
                // and .eml.
                _log.InfoFormat("RestorerCommand - Creating item [{0}]", url);
                record = Sisa.CreateNewRecord(connection, url);

                stream = Sisa.GetStreamFromRecord(record);
                // Success mirrors WriteDataIntoStream's own result. The ref parameter lets the
                // helper hand back a different stream object, which the finally block then
                // releases.
                Success = Sisa.WriteDataIntoStream(ref stream, _data);
            }
            catch (Exception ex)
            {
                _log.Error("RestorerCommand Exception!", ex);
                Success = false;
            }
            finally
            {
                // Make sure we clean up properly with COM
                if (stream != null)
                {
                    // Close stream if open
                    if (stream.State == ObjectStateEnum.adStateOpen)
                        stream.Close();

                    // ReleaseComObject drops the wrapper's reference now instead of waiting for
                    // garbage collection. The stream and the record are released before the
                    // connection they came from.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
                    stream = null;
                }

                if (record != null)
                {
                    // Close record if open
                    if (record.State == ObjectStateEnum.adStateOpen)
                        record.Close();

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(record);
                    record = null;
                }

                // Connection.State is an int in this interop, hence the cast when comparing it
                // with the enum below.
                if (connection != null)
                {
                    // Close connection if open
                    if (connection.State == (int)ObjectStateEnum.adStateOpen)
                        connection.Close();

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }
        }
        #endregion Overridden Methods
    }
}
