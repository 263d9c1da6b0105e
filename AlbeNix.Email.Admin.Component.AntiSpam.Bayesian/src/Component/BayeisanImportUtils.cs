using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Helpers that feed wanted or spam messages to the remote Learner, either from a tab-separated
    /// export file or from a WebDAV mail folder.
    /// </summary>
    public class BayeisanImportUtils
    {
        #region import csvfile
        /*
         DataTable headers
         Subject				"Betreff","Subject","件名"
         bodypart	HTML		"Body","Text","本文"
         Legitimate	Legitimate=1/ Spam = 2
        */
        private struct PP_ImportColumn
        {
            public string ColName;
            public bool bImport;

            /// <summary>
            /// The column name is upper-cased once here so that later comparisons can ignore case.
            /// </summary>
            public PP_ImportColumn(string Col, bool Import)
            {
                ColName = Col.ToUpper();
                bImport = Import;
            }
        }
       
        /// <summary>
        /// Reads a tab-separated export whose first row holds headers, sends every row to the
        /// learning service as wanted mail (1) or spam (2), and returns false after showing an
        /// error box if anything throws.
        /// </summary>
        public static bool ImportCSV(IAlbeNixEmailInstallation installation, Form ParentForm, string filename, bool Legitimate)
        {
            try
            {
                using (ProgressForm prog = new ProgressForm(ParentForm, ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_PROGRESS_IMPORTMESSAGES"), true))
                {
                    using (TableSettings ts = new TableSettings(installation, installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The import is refused outright when the server has no PPE_BAYESIAN
                        // setting, before any connection to the learning service is made.
                        ISetting bayesianSetting = ts.GetSettingByName("PPE_BAYESIAN");
                        if (bayesianSetting == null)
                        {
                            throw new Exception("Bayesian settings not found");
                        }
                        // start service
                        Learner learn = (Learner)RemoteUtils.Connect(installation.Computer, typeof(Learner), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);

                        // The whole file is read once only to detect its encoding, and the file is
                        // then opened again to be parsed with that encoding.
                        Encoding enc = CharsetEncoding.DetectInputCodepages(File.ReadAllBytes(filename));

                        using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                        {
                            using (StreamReader fileReader = new StreamReader(fs, enc, true))
                            {

                                // Parse returns null for an empty file, so the Rows access below
                                // throws and the user sees the error box instead of an empty
                                // import.
                                DataTable csvdata = CsvParse.Parse(fileReader, true);
                                fileReader.Close();
                                fs.Close();
                                prog.ShowStatus(csvdata.Rows.Count);

                                foreach (DataRow row in csvdata.Rows)
                                {
                                    // Every part of the message is labelled with the charset that
                                    // was detected for the whole file.
                                    string charset = enc.HeaderName;
                                    string subject = "";
                                    string html = "";
                                    string text = "";
                                    foreach (DataColumn col in csvdata.Columns)
                                    {
                                        if (row[col] != null)
                                        {
                                            // A subject column can be headed "Subject", "Betreff"
                                            // or "件名"; if several columns match, the last one in
                                            // column order wins.
                                            if (col.ColumnName.ToUpper().Equals("SUBJECT") || col.ColumnName.ToUpper().Equals("BETREFF") || col.ColumnName.ToUpper().Equals("件名"))
                                            {
                                                subject = row[col].ToString();
                                            }
                                            else if (col.ColumnName.ToUpper().Equals("BODY") || col.ColumnName.ToUpper().Equals("TEXT") || col.ColumnName.ToUpper().Equals("本文"))
                                            {
                                                // A body is sent as HTML when it contains an html or
                                                // body tag, and as plain text otherwise, so one row
                                                // can end up with both an HTML part and a text part.
                                                if (row[col].ToString().ToUpper().Contains("<HTML") || row[col].ToString().ToUpper().Contains("<BODY"))
                                                {
                                                    html = row[col].ToString();
                                                }
                                                else
                                                {
                                                    text = row[col].ToString();
                                                }
                                            }
                                        }
                                    }
                                    // Rows with no recognised columns are still sent, with an
                                    // empty subject and empty bodies.
                                    learn.LearnSync(subject, charset, html, charset, text, charset, Legitimate?1:2);
                                    prog.StepStatus();
                                    // Cancel is checked only after the current row has been
                                    // learned, so the row in progress always finishes.
                                    if (prog.Cancel)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // FlushCache still runs after a cancel, so the rows learned up to that
                        // point are kept.
                        learn.FlushCache();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(ParentForm, ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_ERROR", e.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        /// <summary>
        /// Counts colour and size attributes found in HTML tags as "tag*" tokens, for example
        /// bgcolor=red becomes "tag*bgcolor=red". It stops as soon as more than MaxWords distinct
        /// tokens have been gathered.
        /// </summary>
        private static void HTMLPass(string InputText, ref Hashtable words, int MaxWords)
        {
            string normtext = StringUtils.StripLineBreaks(InputText.ToLower(), " ");
            int offset = 0;
            string tag = "";
            while (ExtractTag(normtext, out tag, ref offset))
            {
                string value = "";
                if (ExtractTagValue(tag, "bgcolor", out value))
                {
                    value = "tag*" + value;
                }
                else if (ExtractTagValue(tag, "color", out value))
                {
                    value = "tag*" + value;
                }
                else if (ExtractTagValue(tag, "size", out value))
                {
                    value = "tag*" + value;
                }
                // Tags without any of these attributes leave value empty and fail this length
                // check. Only tokens of 7 to 24 characters are counted, so "tag*size=3" (10
                // characters) is kept.
                if (value.Length > 6 && value.Length < 25)
                {
                    if (words.ContainsKey(value))
                    {
                        words[value] = Convert.ToInt32(words[value]) + 1;
                    }
                    else
                    {
                        words.Add(value, 1);
                    }
                    if (words.Count > MaxWords)
                    {
                        return;
                    }
                }
                // ExtractTag sets offset to the '<' it found, so offset must step past it here or
                // the same tag would be found forever.
                offset++;
            }
        }
        /// <summary>
        /// Finds the next "&lt;...&gt;" at or after offset and moves offset onto its '&lt;'. It
        /// returns false when no complete tag remains.
        /// </summary>
        private static bool ExtractTag(string InputText, out string Tag, ref int offset)
        {
            Tag = "";
            int pos1 = InputText.IndexOf("<", offset);
            if (pos1 != -1)
            {
                int pos2 = InputText.IndexOf(">", pos1);
                if (pos2 != -1)
                {
                    Tag = InputText.Substring(pos1, (pos2 - pos1 + 1));
                    offset = pos1;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the text from the attribute name up to the next space, '/' or '&gt;', for
        /// example "color=red" from "&lt;font color=red&gt;". The match is a plain substring
        /// search, so "bgcolor" also matches "color".
        /// </summary>
        private static bool ExtractTagValue(string tag, string find, out string tagvalue)
        {
            tagvalue = "";
            int s = tag.IndexOf(find);
            if (s != -1)
            {
                int e = tag.Substring(s).IndexOfAny(" />".ToCharArray());
                if (e != -1)
                {
                    e = e + s;
                    tagvalue = tag.Substring(s, e - s);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Splits text on the given separators and counts each word of 3 to 24 characters under
        /// Prefix+word. It stops once more than MaxWords distinct keys exist.
        /// </summary>
        private static void ContentPass(string InputText, char[] Whitespaces, string Prefix, ref Hashtable words, int MaxWords)
        {
            string normtext = StringUtils.StripLineBreaks(InputText, " ");
            int offset = 0, lastoffset = -1;
            string word = "";
            while (ExtractWord(normtext, Whitespaces, out word, ref offset))
            {
                if (word.Length > 2 && word.Length < 25)
                {
                    if (words.ContainsKey(Prefix+word))
                    {
                        words[Prefix+word] = Convert.ToInt32(words[Prefix+word]) + 1;
                    }
                    else
                    {
                        words.Add(Prefix+word, 1);
                    }
                    if (words.Count > MaxWords)
                    {
                        return;
                    }
                }
                // If offset did not move since the last pass, the loop is stopped so it cannot run
                // forever.
                if (lastoffset == offset)
                {
                    break;
                }
                if (offset >= normtext.Length)
                {
                    return;
                }
                lastoffset = offset;
            }
        }
        /// <summary>
        /// A word must have a separator on both sides, so the first word of the text (which has
        /// none before it) is never returned. Two separators in a row give an empty word, but
        /// offset still moves forward.
        /// </summary>
        private static bool ExtractWord(string InputText, char[] Whitespaces, out string word, ref int offset)
        {
            word = "";
            int pos1 = InputText.IndexOfAny(Whitespaces, offset);
            if (pos1 != -1)
            {
                int pos2 = InputText.IndexOfAny(Whitespaces, pos1 + 1);
                if (pos2 != -1)
                {
                    if ((pos2 - pos1 - 1) > 0)
                    {
                        word = InputText.Substring(pos1 + 1, (pos2 - pos1 - 1));
                    }
                    offset = pos2;
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region import from DAV
        /// <summary>
        /// Accepts a server certificate only when the platform reports no problem with it
        /// (certificateProblem 0).
        /// </summary>
        public class CertPolicy : System.Net.ICertificatePolicy
        {
            public bool CheckValidationResult(System.Net.ServicePoint srvPoint,
                 System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                 System.Net.WebRequest request,
                 int certificateProblem)
            {
                return certificateProblem == 0;
            }
        }

        /// <summary>
        /// Lists the .eml items in a WebDAV folder and learns each one as wanted mail (1) or spam
        /// (2). A message that fails to download or learn is skipped, and any other failure is
        /// returned through ErrorMessage.
        /// </summary>
        public static bool ImportWebDAV(IAlbeNixEmailInstallation installation, Form ParentForm, string szPath, string szUserDomain, string szUsername, string szPassword, bool UseNTLM, bool UseSSL, bool SearchSubFolders, bool Legitimate, out string ErrorMessage)
        {
            ErrorMessage = "";
            try
            {
                using (ProgressForm prog = new ProgressForm(ParentForm, ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_PROGRESS_IMPORTMESSAGES"), true))
                {
                    using (TableSettings ts = new TableSettings(installation, installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ISetting bayesianSetting = ts.GetSettingByName("PPE_BAYESIAN");
                        if (bayesianSetting == null)
                        {
                            throw new Exception("Bayesian settings not found");
                        }
                        // start service
                        Learner learn = (Learner)RemoteUtils.Connect(installation.Computer, typeof(Learner), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);

                        // The whole URL is lower-cased, path included, before the scheme is forced
                        // to match the UseSSL setting.
                        szPath = szPath.ToLower();
                        szPath = UseSSL ?
                            szPath.Replace("http://", "https://") :
                            szPath.Replace("https://", "http://");

                        System.Collections.ArrayList arrURLs = GetFolderItems(szPath, szUsername, szPassword, szUserDomain, SearchSubFolders, UseNTLM);
                        // An empty listing is requested once more.
                        if (arrURLs.Count == 0) //rep
                        {
                            arrURLs = GetFolderItems(szPath, szUsername, szPassword, szUserDomain, SearchSubFolders, UseNTLM);
                        }
                        prog.ShowStatus(arrURLs.Count);

                        byte[] aMessage = null;
                        // Items that do not end in .eml are not learned, but they still move the
                        // progress bar, so the bar reaches its total. Cancel is never checked in
                        // this loop.
                        foreach (string strURL in arrURLs)
                        {
                            if (strURL.ToUpper().EndsWith(".EML"))
                            {
                                try
                                {
                                    aMessage = GetEmailContent(strURL, szUsername, szPassword, szUserDomain, UseNTLM);
                                    learn.LearnSync(aMessage, Legitimate ? 1 : 2);
                                }
                                catch
                                {
                                    // ignore
                                }
                            }
                            prog.StepStatus();
                        }

                        learn.FlushCache();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Sends a WebDAV SEARCH for all non-folder items under the URI, one level deep or across
        /// all subfolders. It returns their href values; a failed request throws to the caller.
        /// </summary>
        private static System.Collections.ArrayList GetFolderItems(string strMailboxURI, string strUserName, string strPassword, string strDomain, bool SearchSubFolders, bool UseNTLM)
        {
            System.Collections.ArrayList arrFileURLs = new System.Collections.ArrayList();
            try
            {
                // Set the HttpWebRequest.
                System.Net.HttpWebRequest hwrequest = null;
                System.Net.WebResponse hwresponse = null;
                System.Net.CredentialCache myCredentialCache = null;
                string strSearch = "";
                byte[] byteArray = null;
                System.IO.Stream requestStream = null;
                System.IO.Stream responseStream = null;
                System.Xml.XmlDocument responseDoc = null;
                System.Xml.XmlNodeList nl = null;

                // Quotes are percent-encoded and the URI is XML-escaped, so it can sit inside both
                // the quoted SQL scope and the XML request body.
                string strScopeURI = System.Security.SecurityElement.Escape(strMailboxURI.Replace("'", "%27").Replace("\"", "%22"));

                // Send the list request.
                strSearch =
                    @"<?xml version='1.0'?>" +
                    @"<D:searchrequest xmlns:D='DAV:'>" +
                    @"<D:sql>" +
                    @"SELECT ""urn:schemas:httpmail:fromname""  " +
                    (SearchSubFolders ?
                    "FROM Scope('DEEP TRAVERSAL OF \"" + strScopeURI + "\"') " :
                    "FROM Scope('SHALLOW TRAVERSAL OF \"" + strScopeURI + "\"') ") +
                    @"WHERE ""DAV:isfolder"" = false    " +
                    @"</D:sql> " +
                    @"</D:searchrequest>";
                // Create a Credential Cache
                myCredentialCache = new System.Net.CredentialCache();

                // Add the Credentials to the CredentialCache
                if (strUserName.Length > 0)
                {
                    // The credentials are registered for the folder URI only, using NTLM or Basic.
                    // With no user name, the current Windows credentials are used instead.
                    myCredentialCache.Add(new Uri(strMailboxURI), UseNTLM ? "NTLM" : "Basic", new System.Net.NetworkCredential(strUserName, strPassword, strDomain));
                }

                hwrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strMailboxURI);

                // Add the credentials to the request
                if (strUserName.Length == 0)
                {
                    hwrequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }
                else
                {
                    hwrequest.Credentials = myCredentialCache;
                }

                hwrequest.Timeout = 60000; // 60 secs
                hwrequest.Method = "SEARCH";

                byteArray = System.Text.Encoding.UTF8.GetBytes(strSearch);

                // Headers must be set before retrieving the request stream.
                // Set the content length in the request headers.
                hwrequest.ContentLength = byteArray.Length;

                // This sets the certificate policy for the whole process, not just this request.
                System.Net.ServicePointManager.CertificatePolicy = new CertPolicy();
                hwrequest.Proxy = System.Net.WebProxy.GetDefaultProxy();

                // Set the content type header
                hwrequest.ContentType = "text/xml";

                hwrequest.Headers.Add("Translate", "F");

                // Writing the body sends the request, so every header is set above.
                requestStream = hwrequest.GetRequestStream();
                requestStream.Write(byteArray, 0, byteArray.Length);
                requestStream.Close();

                // Get the response.
                hwresponse = (System.Net.HttpWebResponse)hwrequest.GetResponse();

                // Get a stream object associated with the response object.
                responseStream = hwresponse.GetResponseStream();

                // Load the XML document from the response stream.
                responseDoc = new System.Xml.XmlDocument();
                responseDoc.Load(responseStream);

                // Only elements whose prefix is literally "a:" are matched, so the listing depends
                // on the server using that prefix for the DAV namespace.
                nl = responseDoc.GetElementsByTagName("a:href");


                for (int i = 0; i < nl.Count; i++)
                {
                    try
                    {
                        // DoEvents keeps the console responsive while a large listing is walked.
                        Application.DoEvents();
                        arrFileURLs.Add(nl[i].InnerText);
                    }
                    catch
                    {
                    }
                }

                responseStream.Close();
                // Close the response object.
                hwresponse.Close();
            }
            catch
            {
                throw;
            }
            return arrFileURLs;
        }

        /// <summary>
        /// Downloads the raw message with GET, in 4096-byte blocks. Translate "f" asks the server
        /// for the stored file rather than a rendered page. Unlike the listing, errors here are
        /// thrown to the caller.
        /// </summary>
        private static byte[] GetEmailContent(string strSrcURI, string strUserName, string strPassword, string strDomain, bool UseNTLM)
        {
            // Set the HttpWebRequest.
            System.Net.HttpWebRequest hwrequest;
            System.Net.WebResponse hwresponse;
            System.Net.CredentialCache myCredentialCache;
            System.IO.Stream responseStream;
            byte[] byteArray = null;

            // Create a Credential Cache
            myCredentialCache = new System.Net.CredentialCache();

            // Add the Credentials to the CredentialCache
            if (strUserName.Length > 0)
            {
                myCredentialCache.Add(new Uri(strSrcURI), UseNTLM ? "NTLM" : "Basic", new System.Net.NetworkCredential(strUserName, strPassword, strDomain));
            }

            hwrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strSrcURI);

            // Add the credentials to the request
            if (strUserName.Length == 0)
            {
                hwrequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
            }
            else
            {
                hwrequest.Credentials = myCredentialCache;
            }
            hwrequest.Method = "GET";
            hwrequest.Timeout = 60000; // 60 secs
            hwrequest.Headers.Add("Translate", "f");

            // Get the response.
            hwresponse = (System.Net.HttpWebResponse)hwrequest.GetResponse();

            // Get a stream object associated with the response object.
            responseStream = hwresponse.GetResponseStream();

            byte[] buffer = new byte[4096];
            int bytesRead = 0;
            using (MemoryStream ms = new MemoryStream())
            {
                bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                while (bytesRead > 0)
                {
                    ms.Write(buffer, 0, bytesRead);
                    bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                }
                byteArray = ms.ToArray();
            }
            hwresponse.Close();
            responseStream.Close();
            return byteArray;
        }
        #endregion
    }
}
