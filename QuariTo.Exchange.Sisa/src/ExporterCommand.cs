/*
 * Runs as a Command that gathers export rows for one mailbox. The constructor splits the format
 * into field names once. DoWork takes the Exchange version from a registry value or, failing that,
 * from a directory lookup, then hands off to one collector. The ExOLEDB collector reads the
 * requested properties of each sent item, and the two EWS collectors read each item's recipient
 * addresses instead. Each collector appends one row per item to the shared _data list and sets
 * Success only at the end, so a failure midway keeps the earlier rows with Success false; errors
 * are logged, not thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using QuariTo.Logging;

using ADODB;
using QuariTo.Common;


namespace QuariTo.Exchange.Sisa
{
    /// <summary>
    /// Collects rows from a mailbox's sent items. The row shape depends on the access path.
    /// </summary>
    class ExporterCommand : Command
    {
        #region Declarations
        /// <summary>
        /// Field names in the order the format gives them, and ExOLEDB rows follow this order; for
        /// example "subject;to" gives ["subject", "to"].
        /// </summary>
        private readonly List<string> _fields = new List<string>();
        /// <summary>
        /// Nothing in this class clears it, so rows only accumulate.
        /// </summary>
        private readonly List<List<object>> _data = new List<List<object>>();
        readonly string _mailbox;
        string _dataFormat;
        /// <summary>
        /// Starts as Unknown and stays Unknown when the registry text is not a recognised year,
        /// which sends DoWork to its final branch that only logs.
        /// </summary>
        private ActiveDirectory.ExchangeVersion _exchangeVersion;
        /// <summary>
        /// Assigned only through TryGetMailNickname, when the mailbox contains "@".
        /// </summary>
        private string _samAccountName;
        /// <summary>
        /// Public field that is false until a collector finishes every item. It also stays false
        /// when no collector runs at all.
        /// </summary>
        public bool Success = false;
        #endregion Declarations

        #region Constructor
        /// <summary>
        /// dataFormat must not be null, because calling Split on null throws NullReferenceException
        /// and the command is never built.
        /// </summary>
        public ExporterCommand(Log log, string mailbox, string dataFormat)
            : base(log)
        {
            _exchangeVersion = ActiveDirectory.ExchangeVersion.Unknown;

            _dataFormat = dataFormat;
            _mailbox = mailbox;

            // The format is a semicolon-separated list of property names. Empty entries are kept
            // as fields.
            foreach (string field in dataFormat.Split(';'))
            {
                _fields.Add(field);
            }
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Each ExOLEDB row holds one value per field, in order. Each EWS row holds that item's To
        /// and Cc addresses, and its length varies.
        /// </summary>
        public List<List<object>> Data
        {
            get { return _data; }
        }
        #endregion Properties

        #region Overridden Methods

        protected override void DoWork()
        {
            _log.Info("Exporting data...");
            try
            {
                // A non-empty registry value takes priority over directory detection, and the same
                // value is read a second time just below.
                if (Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaExchangeVersion, "").Length > 0)
                {
                    string version = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaExchangeVersion, "");
                    // "2013" shares the 2010 path. Other text, such as "2016", matches no case and
                    // leaves the version Unknown.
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
                        // The out argument writes _samAccountName directly. When the lookup fails,
                        // the exception thrown here is caught at the end of DoWork, logged, and
                        // Success is set to false.
                        if (!ActiveDirectory.TryGetMailNickname(_mailbox, out _samAccountName))
                            throw new Exception(string.Format("Failed to find samAccountName for mailbox '{0}'", _mailbox));
                    }

                    // When the version is not from the registry and the mailbox has no "@",
                    // _samAccountName is still null here.
                    _exchangeVersion = ActiveDirectory.GetExchangeVersion(_samAccountName);
                }



                // The EWS switch is read with a default of true, so a 2007 server with no value
                // set goes to EWS, not ExOLEDB. Versions 2000 and 2003 always use ExOLEDB.
                if (_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k ||
                    _exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k3 ||
                    (_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k7
                    && !Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaEx2k7EWS, true)))
                {
                    DoWork_ExOLEDB();
                }
                else if ((_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k7
                    && Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaEx2k7EWS, true)))
                {
                    DoWork_Ex2k7();
                }
                else if (_exchangeVersion == ActiveDirectory.ExchangeVersion.Ex2k10)
                {
                    DoWork_Ex2k10();
                }
                else
                {
                    // No collector runs, so Data stays empty and Success keeps its initial false.
                    _log.DebugFormat("No Exchange server version found for mailbox '{0}'", _mailbox);
                }
            }
            catch (Exception ex)
            {
                _log.Error("ExporterCommand Exception", ex);
                Success = false;
            }
        }

        protected void DoWork_ExOLEDB()
        {
            _log.Info("Exporting data...");
            try
            {
                string url = null;
                // An address is resolved to its Sent Items URL. Anything else is used as a URL as
                // it stands.
                if (_mailbox.Contains("@")) url = Context.GetSendItemsUrl(_mailbox);
                else url = _mailbox;

                if (url == null || url.Length == 0)
                    throw new Exception(string.Format("No Sent Items URL found for '{0}'...", _mailbox));

                _log.InfoFormat("Exporting data from url: {0}", url);

                // Each URL returned here becomes exactly one row.
                List<string> urls = Sisa.ListItems(url);
                foreach (string item in urls)
                {
                    List<object> fieldList = new List<object>();

                    Hashtable properties;

                    // One property fetch per item, asking for all fields at once.
                    properties = Sisa.GetProperties(item, _fields);
                    foreach (string field in _fields)
                    {
                        // A property missing from the result adds null, so the row length always
                        // equals the field count.
                        fieldList.Add(properties[field]);
                    }
                    // Rows are added as each one is finished. An exception on a later item keeps
                    // the earlier rows and sets Success to false.
                    _data.Add(fieldList);
                }
                Success = true;
            }
            catch (Exception ex)
            {
                _log.Error("ExporterCommand Exception", ex);
                Success = false;
            }
        }
        
        protected void DoWork_Ex2k7()
        {
            _log.Info("Exporting data...");
            try
            {
                // Yields an empty string when no override is set, and that value is passed
                // unchanged to every EWS call below.
                string exchangeServer = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaOverrideExchangeServer, "");
                if (!string.IsNullOrEmpty(exchangeServer))
                    _log.DebugFormat("Overriding Exchange server: {0}", exchangeServer);

                // The using block disposes the EWS wrapper even when enumeration or a recipient
                // lookup throws.
                using (Exchange2007 exchangeItem = new Exchange2007(_mailbox))
                {
                    // The data format is ignored on this path. Only recipient addresses are
                    // exported.
                    foreach (EWS.ItemIdType item in exchangeItem.GetSentItemsList(exchangeServer))
                    {
                        List<object> fieldList = new List<object>();

                        // The row length equals the number of To and Cc addresses. An item with
                        // none still adds an empty row, so the row count matches the item count.
                        foreach (string address in exchangeItem.GetToAndCc(item, exchangeServer))
                        {
                            fieldList.Add(address);
                        }
                        _data.Add(fieldList);
                    }
                }
                Success = true;
            }
            catch (Exception ex)
            {
                _log.Error("ExporterCommand Exception", ex);
                Success = false;
            }
        }

        /// <summary>
        /// Same flow as the 2007 collector but through the Exchange2010 wrapper, which DoWork
        /// chooses for the 2010 and 2013 registry values and for detected 2010 servers.
        /// </summary>
        protected void DoWork_Ex2k10()
        {
            _log.Info("Exporting data...");
            try
            {
                string exchangeServer = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaOverrideExchangeServer, "");
                if (!string.IsNullOrEmpty(exchangeServer))
                    _log.DebugFormat("Overriding Exchange server: {0}", exchangeServer);

                using (Exchange2010 exchangeItem = new Exchange2010(_mailbox))
                {
                    // As on the 2007 path, _fields is not consulted, and each row holds only
                    // recipient addresses.
                    foreach (EWS.ItemIdType item in exchangeItem.GetSentItemsList(exchangeServer))
                    {
                        List<object> fieldList = new List<object>();

                        foreach (string address in exchangeItem.GetToAndCc(item, exchangeServer))
                        {
                            fieldList.Add(address);
                        }
                        _data.Add(fieldList);
                    }
                }
                Success = true;
            }
            catch (Exception ex)
            {
                _log.Error("ExporterCommand Exception", ex);
                Success = false;
            }
        }
        #endregion Overridden Methods
    }
}
