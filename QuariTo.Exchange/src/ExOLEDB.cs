using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;

using ADODB;
using System.Xml.XPath;
using System.Xml;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Basic wrapper class for OLE DB using the ADODB.DLL for Exchange 2007/2010
    /// </summary>
    internal class ExOLEDB : IDisposable
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ExOLEDB"/> class.
        /// </summary>
        /// <param name="mailboxAlias">The mailbox alias.</param>
        public ExOLEDB(string mailboxAlias)
        {
            // The alias is appended to every candidate URL that Connection tries. Credentials left
            // null here are passed as null to every Open call.
            this._mailboxAlias = mailboxAlias;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExOLEDB"/> class.
        /// </summary>
        /// <param name="mailboxAlias">The mailbox alias.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public ExOLEDB(string mailboxAlias, string userName, string password)
            : this(mailboxAlias)
        {
            this._userName = userName;
            this._password = password;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExOLEDB"/> class.
        /// </summary>
        /// <param name="mailboxAlias">The mailbox alias.</param>
        /// <param name="domainNames">The domains.</param>
        public ExOLEDB(string mailboxAlias, List<string> domainNames)
            : this(mailboxAlias)
        {
            // The list is kept by reference, so later changes by the caller affect which domains a
            // first connect tries.
            this._domainNames = domainNames;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExOLEDB"/> class.
        /// </summary>
        /// <param name="mailboxAlias">The mailbox alias.</param>
        /// <param name="domainNames">The domains</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public ExOLEDB(string mailboxAlias, List<string> domainNames, string userName, string password)
            : this(mailboxAlias, domainNames)
        {
            this._userName = userName;
            this._password = password;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the mailbox alias.
        /// </summary>
        /// <value>The mailbox alias.</value>
        public string MailboxAlias
        {
            get { return _mailboxAlias; }
        }
        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return _userName; }
        }
        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get { return _password; }
        }
        /// <summary>
        /// This list is only read while no connection is cached. Changing it after a successful
        /// connect has no effect.
        /// </summary>
        public List<string> DomainNames
        {
            get { return _domainNames; }
            set { _domainNames = value; }
        }
        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url
        {
            // Reading Connection first forces the lazy connect, which is what sets _url. If no
            // candidate opens, this getter throws instead of returning a value.
            get
            {
                //Check if the connection has been created.
                object o = this.Connection;
                //Return the URL.
                return _url;
            }
        }
        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <value>The connection.</value>
        public Connection Connection
        {
            get
            {
                // The connection is built once and cached. Candidates are tried in order: first
                // the store root found in the web server configuration, then each entry of
                // DomainNames. The first that opens wins and fixes _url for every later call. If
                // none opens, ExOLEDBException is thrown, and the next access tries all candidates
                // again.
                if (_connection == null)
                {
                    //Try and retrieve the exchange store root location.
                    _url = GetExchangeStoreRootLocationUrl();

                    // An empty root means the configuration lookup found nothing or the IIS
                    // version was neither 6 nor 7. In that case only the domain URLs are tried.
                    if (_url.Length > 0)
                    {
                        //Set the URL using the exchange store root location.
                        _url = "file:" + _url + "\\" + this.MailboxAlias;
                        // Every backslash, including the separator just added, becomes a slash.
                        // For example, root "D:\Exch" and alias "user1" give "file:D:/Exch/user1".
                        _url = _url.Replace("\\", "/");
                        //try default location (Exchange 2003) or the Exchange 2007
                        if (this.TryGetConnection(_url, out _connection))
                            //Return the search result.
                            return _connection;
                    }

                    foreach (string domainName in DomainNames)
                    {
                        //Create the URL.
                        _url = string.Format("file://./backofficestorage/{0}/mbx/{1}", domainName, this.MailboxAlias);
                        //Try and initialize the connection.
                        if (this.TryGetConnection(_url, out _connection))
                            //Return the search result.
                            return _connection;
                    }
                    //Connection failed, throw an exception.
                    throw new ExOLEDBException(string.Format("Failed to find valid connection for user '{0}'", MailboxAlias));
                }
                //Return the connection.
                return _connection;
            }
        }
        #endregion

        #region Fields
        private string _mailboxAlias;
        private string _userName;
        private string _password;
        private List<string> _domainNames = new List<string>();
        private string _url;
        private Connection _connection;
        #endregion
        #region Methods
        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="propertyTag">The property tag.</param>
        /// <param name="propertyValue">The property value.</param>
        public void SetProperty(string propertyTag, object propertyValue)
        {
            //Set the property.
            this.SetProperty(this.Url, propertyTag, propertyValue);
        }
        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="propertyTag">The property tag.</param>
        /// <param name="propertyValue">The property value.</param>
        public void SetProperty(string url, string propertyTag, object propertyValue)
        {
            //Initialize the record set.
            ADODB.Record record = new RecordClass();

            // adFailIfNotExists makes Open fail rather than create an item when the URL does not
            // exist. Any failure, including an unknown property tag, surfaces as ExOLEDBException
            // with the original as the inner exception. The finally block closes the record only
            // if Open succeeded, and releases the COM object at once instead of waiting for
            // garbage collection.
            try
            {
                //Open the URL.
                record.Open(url, this.Connection, ADODB.ConnectModeEnum.adModeReadWrite, RecordCreateOptionsEnum.adFailIfNotExists, RecordOpenOptionsEnum.adOpenSource, this.UserName, this.Password);
                //Update the field.
                record.Fields[propertyTag].Value = propertyValue;
                //Write the changes.
                record.Fields.Update();
            }
            catch (Exception exception)
            {
                // The value is formatted into the message, so a null value shows as empty quotes.
                throw new ExOLEDBException(string.Format("Failed to set property '{0}'='{1}'", propertyTag, propertyValue), exception);
            }
            finally
            {
                //Check if the record is open.
                if (record.State == ObjectStateEnum.adStateOpen)
                    //Close the record.
                    record.Close();
                //release the record.
                // Only COM objects are released; a managed object is left to the garbage collector.
                if (System.Runtime.InteropServices.Marshal.IsComObject(record))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(record);
                record = null;
            }
        }
        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="propertyTag">The property tag.</param>
        /// <returns></returns>
        public object GetProperty(string propertyTag)
        {
            //Get the property.
            return this.GetProperty(this.Url, propertyTag);
        }
        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="propertyTag">The property tag.</param>
        /// <returns></returns>
        public object GetProperty(string url, string propertyTag)
        {
            //Initialize the result.
            object result = null;
            //Initialize the record set.
            ADODB.Record record = new RecordClass();

            // The open rules are the same as in SetProperty, read-write mode included. A missing
            // item or unknown tag throws ExOLEDBException rather than returning null.
            try
            {
                //Open the URL.
                record.Open(url, this.Connection, ADODB.ConnectModeEnum.adModeReadWrite, RecordCreateOptionsEnum.adFailIfNotExists, RecordOpenOptionsEnum.adOpenSource, this.UserName, this.Password);
                //Return the property value.
                result = record.Fields[propertyTag].Value;
            }
            catch (Exception exception)
            {
                throw new ExOLEDBException(string.Format("Failed to get property '{0}'", propertyTag), exception);
            }
            finally
            {
                //Check if the record is open.
                if (record.State == ObjectStateEnum.adStateOpen)
                    //Close the record.
                    record.Close();
                //release the record.
                // Only COM objects are released; a managed object is left to the garbage collector.
                if (System.Runtime.InteropServices.Marshal.IsComObject(record))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(record);
                record = null;
            }
            //Return the result.
            return result;
        }
        /// <summary>
        /// Finds the set of properties.
        /// </summary>
        /// <param name="suburl">The sub URL.</param>
        /// <param name="fieldList">The field list.</param>
        /// <param name="filterList">The filter list.</param>
        /// <param name="scope">The scope.</param>
        /// <returns></returns>
        public List<Dictionary<string, object>> FindProperties(string suburl, List<string> fieldList, Dictionary<string, object> filterList, SearchScope scope)
        {
            //Initialize the result.
            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
            //Initialize the record set.
            Recordset recordset = new RecordsetClass();
            // Example: fields ["a","b"], Deep scope, suburl "/Inbox" and filters {"c": "it's",
            // "d": true} give SELECT "a","b" FROM scope ('deep traversal of "<Url>/Inbox"') WHERE
            // "c" = 'it''s' AND "d" = True. The suburl is appended to Url with no separator, so it
            // supplies its own leading slash or is empty for the mailbox root. Booleans go in
            // unquoted as True or False. Every other value is converted to a string and
            // single-quoted, with embedded quotes doubled. An empty field list selects "*", and
            // the trailing "* " is left alone by the comma trim. The five characters of the last "
            // AND " are cut off. An empty result set gives an empty list, because BOF and EOF are
            // then both true.
            try
            {
                //Initialize the query
                string query = "SELECT ";
                //Initialize the field list.
                if (fieldList.Count == 0)
                {
                    //Get all fields.
                    query += "* ";
                }
                else
                {
                    //Iterate through the properties.
                    foreach (string field in fieldList)
                    {
                        //Add the field to the list.
                        query += string.Format("\"{0}\",", field);
                    }
                }
                //Check if the last character is a ",".
                if (query.EndsWith(","))
                {
                    //Remove it.
                    query = query.Substring(0, query.Length - 1);
                }

                //Initialize the search trail.
                query += " FROM scope ('";

                // A scope value other than Shallow or Deep adds no traversal keyword, leaving just
                // the quoted URL inside the scope clause.
                switch (scope)
                {
                    case SearchScope.Shallow:
                        query += "shallow traversal of ";
                        break;
                    case SearchScope.Deep:
                        query += "deep traversal of ";
                        break;
                }

                //Add the URL to the search trail.
                query += string.Format("\"{0}\"') ", (this.Url + suburl).Replace("'", "''"));

                //Check if there are any filters.
                if (filterList.Count > 0)
                {
                    //Add the where.
                    query += "WHERE ";
                    //Iterate through the filter list.
                    foreach (KeyValuePair<string, object> keyValuePair in filterList)
                    {
                        //Check if the property is a Boolean.
                        if (keyValuePair.Value is Boolean)
                            //Add the filter for the property.
                            query += string.Format("\"{0}\" = {1} AND ", keyValuePair.Key, keyValuePair.Value);
                        else
                            //Add the filter for the property.
                            query += string.Format("\"{0}\" = '{1}' AND ", keyValuePair.Key, Convert.ToString(keyValuePair.Value).Replace("'", "''"));
                    }
                }

                //Check if last character is a "AND ".
                if (query.EndsWith(" AND "))
                {
                    //Remove it.
                    query = query.Substring(0, query.Length - 5);
                }

                //Open the recordset.
                recordset.Open(query, this.Connection, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockUnspecified, (int)CommandTypeEnum.adCmdText);

                //Check if the recordset is at the beginning.
                if (!recordset.BOF)
                    //Move to the first record.
                    recordset.MoveFirst();

                //Iterate through the records.
                while (!recordset.EOF)
                {
                    //Create the values dictionary.
                    Dictionary<string, object> values = new Dictionary<string, object>();

                    //Iterate through the properties.
                    foreach (string field in fieldList)
                    {
                        //Add the properties to the dictionary.
                        values.Add(field, recordset.Fields[field].Value);
                    }
                    //Select * returns every field of the row.
                    if (fieldList.Count == 0)
                        foreach (Field field in recordset.Fields)
                            values.Add(field.Name, field.Value);
                    //Add the items to the result.
                    result.Add(values);

                    //Move to the next record.
                    recordset.MoveNext();
                }
            }
            catch (Exception exception)
            {
                // This wraps every failure, including a duplicate name in fieldList, which makes
                // Dictionary.Add throw on the first row.
                throw new ExOLEDBException(string.Format("Failed to find property"), exception);
            }
            finally
            {
                //Check if the record is open.
                if (recordset.State == (int)ObjectStateEnum.adStateOpen)
                    //Close the record.
                    recordset.Close();
                //release the record.
                // Only COM objects are released; a managed object is left to the garbage collector.
                if (System.Runtime.InteropServices.Marshal.IsComObject(recordset))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(recordset);
                recordset = null;
            }
            //Return the result.
            return result;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Tries the get connection.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>
        /// 	<c>true</c> if [can connect] [the specified URL]; otherwise, <c>false</c>.
        /// </returns>
        private bool TryGetConnection(string url, out Connection connection)
        {
            // The out parameter is set up front because it must be assigned on every path,
            // including the catch.
            connection = null;
            // Every failure, including the state check below, is swallowed and reported as false,
            // so the caller can move on to the next candidate URL. The partly built connection is
            // released before returning.
            try
            {
                //Initialize the connection.
                connection = new ADODB.ConnectionClass();
                //Set the provider.
                connection.Provider = "exoledb.datasource";
                //Open the connection.
                connection.Open(url, this.UserName, this.Password, -1);
                //Check if the connection was successful.
                if (connection.State != (int)ADODB.ObjectStateEnum.adStateOpen)
                    //The connection failed, throw an exception.
                    throw new ExOLEDBException(string.Format("Invalid connection state"));
                //Connection is successful, return true.
                return true;
            }
            catch
            {
                //The connection failed, return false.
                // Only COM objects are released; a managed object is left to the garbage collector.
                if (System.Runtime.InteropServices.Marshal.IsComObject(connection))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(connection);
                connection = null;
                return false;
            }
        }
        /// <summary>
        /// Gets the exchange store root location from the virtual directories.
        /// </summary>
        /// <returns></returns>
        private string GetExchangeStoreRootLocationUrl()
        {
            //Initialize the result.
            string result = "";
            //Get the dll path.
            string dllPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar + "inetsrv" + Path.DirectorySeparatorChar + "inetmgr.exe";
            //Initialize the file info.
            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(dllPath);
            //Get the major version.
            int majorVersion = fileInfo.FileMajorPart;

            //IIS7 Configuration File Detected.
            if (majorVersion == 7)
                //Parse the IIS7 configuration file.
                result = ParseApplicationHostConfig();

            //IIS6 Metabase File Detected.
            if (majorVersion == 6)
                //Parse the IIS6 configuration file.
                result = ParseMetabaseXml();

            // Only IIS major versions 6 and 7 are recognised; any other returns "". A missing
            // inetmgr.exe makes GetVersionInfo throw FileNotFoundException, which escapes the
            // Connection getter unwrapped.
            return result;
        }
        /// <summary>
        /// Parses the metabase XML.
        /// </summary>
        /// <returns></returns>
        private string ParseMetabaseXml()
        {
            //Initialize the result.
            string result = "";
            //Get the metabase path.
            string metabasePath = Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar + "inetsrv" + Path.DirectorySeparatorChar + "MetaBase.xml";
            //Check if the metabase exists.
            if (!File.Exists(metabasePath))
                //The file doesn't exist, throw an exception.
                throw new FileNotFoundException("Failed to locate MetaBase.xml", metabasePath);

            //Initialize the metabase document.
            XPathDocument document;
            // DTDs are refused and no resolver is set, so reading the file never fetches external
            // entities or documents.
            using (XmlReader reader = XmlReader.Create(metabasePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                document = new XPathDocument(reader);
            //Create the navigator.
            XPathNavigator navigator = document.CreateNavigator();
            //Initialize the name space manager.
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(navigator.NameTable);
            // The metabase places its elements in this namespace, and unprefixed XPath names would
            // match nothing. The lookup is tied to site 1's /Exchange virtual directory. Only an
            // exact single match is used; zero or several matches give "".
            namespaceManager.AddNamespace("default", "urn:microsoft-catalog:XML_Metabase_V64_0");
            //Create the expression.
            XPathExpression expression = navigator.Compile("//default:configuration/default:MBProperty/default:IIsWebVirtualDir[@Location='/LM/W3SVC/1/ROOT/Exchange']");
            //Add the name space manager to the expression.
            expression.SetContext(namespaceManager);
            //Get the node set.
            XPathNodeIterator nodeSet = navigator.Select(expression);
            //Check if only 1 node was found.
            if (nodeSet.Count == 1)
            {
                //Move to the element.
                nodeSet.MoveNext();
                //Get the attribute.
                result = nodeSet.Current.GetAttribute("Path", navigator.NamespaceURI);
            }
            //Return the result.
            return result;
        }
        /// <summary>
        /// Parses the application host config from the SBS Web Application and the Default Web Site.
        /// </summary>
        /// <returns></returns>
        private static string ParseApplicationHostConfig()
        {
            //Initialize the result.
            string result = "";
            //Get the configuration path.
            string configPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar + "inetsrv" + Path.DirectorySeparatorChar + "config" + Path.DirectorySeparatorChar + "applicationHost.config";
            //Check if the configuration file exists.
            if (!File.Exists(configPath))
                //The file doesn't exist, throw an exception.
                throw new FileNotFoundException("Failed to locate applicationHost.config", configPath);

            //Initialize the configuration document.
            XPathDocument document;
            // The parser settings match the metabase read. The SBS site is looked up first by
            // name. Site id 1 is tried only if that lookup does not yield exactly one virtual
            // directory. The same single-match rule applies, otherwise "" is returned.
            using (XmlReader reader = XmlReader.Create(configPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                document = new XPathDocument(reader);
            //Create the navigator.
            XPathNavigator navigator = document.CreateNavigator();
            //Create the expression.
            XPathExpression expression = navigator.Compile("//configuration//system.applicationHost//sites//site[@name='SBS Web Applications']//application[@path='/Exchange']//virtualDirectory");
            //Get the node set.
            XPathNodeIterator nodeSet = navigator.Select(expression);
            //Check if only 1 node was found.
            if (nodeSet.Count == 1)
            {
                //Move to the element.
                nodeSet.MoveNext();
                //Get the attribute.
                result = nodeSet.Current.GetAttribute("physicalPath", navigator.NamespaceURI);
            }
            else
            {
                //Create the expression.
                expression = navigator.Compile("//configuration//system.applicationHost//sites//site[@id='1']//application[@path='/Exchange']//virtualDirectory");
                //Get the node set.
                nodeSet = navigator.Select(expression);
                //Check if only 1 node was found.
                if (nodeSet.Count == 1)
                {
                    //Move to the element.
                    nodeSet.MoveNext();
                    //Get the attribute.
                    result = nodeSet.Current.GetAttribute("physicalPath", navigator.NamespaceURI);
                }
            }
            //Return the result.
            return result;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Errors while closing are swallowed, so Dispose never throws, and clearing
            // _connection makes a second call a no-op. Reading Connection or Url afterwards opens
            // a new connection.
            try
            {
                //Check if the connection has been initialized.
                if (_connection != null)
                {
                    //Check if the connection is open.
                    if (_connection.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        //Close the connection.
                        _connection.Close();
                    //release the connection.
                    // Only COM objects are released; a managed object is left to the garbage collector.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_connection))
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(_connection);
                    _connection = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This property specifies the type of search that is requested.
        /// </summary>
        internal enum SearchScope
        {
            /// <summary>
            /// This value specifies a search of all of the immediate contents of the Request URI.
            /// </summary>
            Shallow,
            /// <summary>
            /// This value specifies a search of the Request URI and all of its child folders and their child folders, recursively.
            /// </summary>
            Deep,
        }
        #endregion
    }
}
