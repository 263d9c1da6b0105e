/*
 * Works out the SMTP domain from the local web server configuration. GetSMTPDomain asks for the
 * Exchange store root location. That location is read from applicationHost.config when inetmgr.exe
 * has major version 7, or from MetaBase.xml when it has major version 6. The chosen parser returns
 * the path of the single matching virtual directory, and a regular expression pulls the domain out
 * of that path. Both parsers log their exceptions and return an empty string on failure or no
 * match, which leaves the domain empty.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using QuariTo.Logger;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    public static class SMTPUtils
    {
        #region Public methods


        public static string GetSMTPDomain()
        {
            string domain = string.Empty;
            string url = GetExchangeStoreRootLocationUrl();

            if (url != string.Empty)
            {
                // Group 2 is the text between the BackOfficeStorage segment and a following \MBX,
                // and because .+ is greedy it runs to the last \MBX. For example,
                // \\.\BackOfficeStorage\example.com\MBX yields example.com.
                Regex smtpRegex = new Regex(@"(\\\\.\\BackOfficeStorage\\)(.+)(\\MBX)", RegexOptions.IgnoreCase);
                Match matchSmtpDomain = smtpRegex.Match(url);
                if (matchSmtpDomain.Success)
                {
                    domain = matchSmtpDomain.Groups[2].Value;
                }
            }
            return domain;
        }

        #endregion  // Public methods

        #region Private methods



        private static string GetExchangeStoreRootLocationUrl()
        {
            string executable = Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar + "inetsrv" + Path.DirectorySeparatorChar + "inetmgr.exe";

            string url = string.Empty;

            System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(executable);
            int iisVersion = versionInfo.FileMajorPart;

            // Only the major part of the file version decides which file to parse; any value other
            // than 6 or 7 leaves the url empty.
            if (iisVersion == 7)
            {
                url = ParseApplicationHostConfig();
            }
            if (iisVersion == 6)
            {
                url = ParseMetabaseXml();
            }

            return url;
        }

        private static string ParseMetabaseXml()
        {
            string url = "";
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar + "inetsrv" + Path.DirectorySeparatorChar + "MetaBase.xml";

            // A missing metabase returns empty without logging anything.
            if (!File.Exists(filename))
            {
                return "";
            }
            try
            {
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // DTDs are ignored and no resolver is set, so no external entities or documents
                // are fetched while reading.
                settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                settings.XmlResolver = null;
                System.Xml.XPath.XPathDocument document;
                using (FileStream stream = File.OpenRead(filename))
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, settings))
                {
                    // XPathDocument loads the whole file into memory, so the reader and stream can
                    // be closed before querying.
                    document = new System.Xml.XPath.XPathDocument(reader);
                }
                System.Xml.XPath.XPathNavigator navigator = document.CreateNavigator();

                // Metabase elements sit in a default XML namespace, and an unprefixed XPath name
                // only matches elements with no namespace. The prefix default is therefore bound
                // here and used on every step.
                System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(navigator.NameTable);
                nsmgr.AddNamespace("default", "urn:microsoft-catalog:XML_Metabase_V64_0");
                System.Xml.XPath.XPathExpression expression = navigator.Compile("//default:configuration/default:MBProperty/default:IIsWebVirtualDir[@Location='/LM/W3SVC/1/ROOT/Exchange']");
                expression.SetContext(nsmgr);
                System.Xml.XPath.XPathNodeIterator nodes = navigator.Select(expression);
                
                // Zero or several matching virtual directories leave the url empty; MoveNext must
                // run before Current points at the first node.
                if (nodes.Count == 1)
                {
                    nodes.MoveNext();
                    url = nodes.Current.GetAttribute("Path", navigator.NamespaceURI);
                }
            }
            catch(Exception ex)
            {
                Log.Write(string.Format("Error parsing metabase.xml: {0}", ex.InnerException));
                Log.Write(string.Format("Error message: {0}", ex.Message));
            }

            return url;
        }

        private static string ParseApplicationHostConfig()
        {
            string url = "";
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.System) +
                Path.DirectorySeparatorChar + "inetsrv" + 
                Path.DirectorySeparatorChar + "config" + 
                Path.DirectorySeparatorChar + "applicationHost.config"; 

            // There is no existence check here, so a missing file throws inside the try and is
            // logged.
            try
            {
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                settings.XmlResolver = null;
                System.Xml.XPath.XPathDocument document;
                using (FileStream stream = File.OpenRead(filename))
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, settings))
                {
                    document = new System.Xml.XPath.XPathDocument(reader);
                }
                System.Xml.XPath.XPathNavigator navigator = document.CreateNavigator();

                // Picks the virtual directory of the /Exchange application in the site named SBS
                // Web Applications; its physicalPath is what GetSMTPDomain parses.
                System.Xml.XPath.XPathExpression expression = navigator.Compile("//configuration//system.applicationHost//sites//site[@name='SBS Web Applications']//application[@path='/Exchange']//virtualDirectory");
                System.Xml.XPath.XPathNodeIterator nodes = navigator.Select(expression);

                if (nodes.Count == 1)
                {
                    nodes.MoveNext();
                    url = nodes.Current.GetAttribute("physicalPath", navigator.NamespaceURI);

                    Log.Write(string.Format("Exchange Store Root location url = [{0}]", url));
                }
            }
            catch (Exception ex)
            {
                Log.Write(string.Format("Error parsing applicationHost.config: {0}", ex.InnerException));
            }

            return url;
        }

        #endregion   // Private methods

    }
}
