using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using QuariTo.Logger;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Text;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
    /// <summary>
    /// Metadata extractor for plain text and HTML files: stores their text (HTML without its tags)
    /// as full text and the HTML title as the full-text headers.
    /// </summary>
    public class Extractor : IMetaExtractorComponent
    {
        private static readonly string[] TxtExtensions = { ".txt" };
        private static readonly string[] HtmlExtensions = { ".htm", ".html", ".mht" };

        public int Priority { get { return 0; } }

        public bool Enabled
        {
            get { return Config.ExtractorEnabled; }
            set { Config.ExtractorEnabled = value; }
        }

        public int ItemsExtracted { get { return Config.ExtractedItemsNo; } }

        public bool ReadOnly { get { return true; } }

        public int parameterCount { get { return Config.ParameterCount; } }

        public object GetParameter(int index, string language, out ExtractorParam extractorParameter)
        {
            extractorParameter = new ExtractorParam();
            extractorParameter.Name = "";
            extractorParameter.Description = "";
            extractorParameter.Type = typeof(object);
            extractorParameter.ReadOnly = true;
            return null;
        }

        public void SetParameter(int index, object value)
        {
        }

        public Version AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        public DateTime AssemblyDate
        {
            get { return new FileInfo(Assembly.GetExecutingAssembly().Location).LastWriteTime; }
        }

        public string Name { get { return Config.ExtractorName; } }

        public string Description(string language)
        {
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_DESCRIPTION");
        }

        public string[] ContentTypes
        {
            get { return new string[] { "text/plain", "text/html" }; }
        }

        public string[] Extensions
        {
            get
            {
                List<string> list = new List<string>(TxtExtensions);
                list.AddRange(HtmlExtensions);
                return list.ToArray();
            }
        }

        public MetaExtractorSendToQueueEnum ResendToQueue
        {
            get { return MetaExtractorSendToQueueEnum.None; }
        }

        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            xmlLoadData = null;
            try
            {
                if (loadMode == ComponentLoadMode.LoadScripts)
                {
                    Config.StorageDriverType = driverType;
                    Install.RegisterExtractor();
                    if (RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
                        xmlLoadData = Install.GetXmlLoadData(driverType);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            xmlLoadData = new XmlDocument();
            return true;
        }

        public bool Unload()
        {
            return true;
        }

        private static bool Matches(string value, string[] list)
        {
            if (value == null)
                return false;
            foreach (string entry in list)
                if (value.ToLower().EndsWith(entry))
                    return true;
            return false;
        }

        /// <summary>
        /// True for an HTML item, false for a text item, null for anything else.
        /// </summary>
        private static bool? IsHtml(ArchiverData data)
        {
            if (Matches(data.extension, HtmlExtensions) || String.Compare(data.contenttype, "text/html", true) == 0)
                return true;
            if (Matches(data.extension, TxtExtensions) || String.Compare(data.contenttype, "text/plain", true) == 0)
                return false;
            return null;
        }

        public MetaExtractorResult Analyze(XmlDocument xmlData, out XmlDocument xmlMetaData, out List<XmlDocument> listQueue)
        {
            MetaExtractorResult ret = MetaExtractorResult.NotHandled;
            ArchiverData objArchiverData = null;
            xmlMetaData = null;
            listQueue = null;

            try
            {
                if (ArchiverFlags.Exists(xmlData) && new ArchiverFlags(xmlData).FlagExists(Config.ExtractorFlagName))
                    return ret;
                if (!(ArchiverData.Exists(xmlData) && ArchiverMetadataStorage.Exists(xmlData)))
                    return ret;

                objArchiverData = new ArchiverData(xmlData);
                bool? isHtml = IsHtml(objArchiverData);
                if (isHtml == null)
                    return ret;

                ret = StoreAndExtractData(objArchiverData, new ArchiverMetadataStorage(xmlData), isHtml.Value, out xmlMetaData);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.METADATA_EXTRACTOR_ERROR, ex);
                ErrorReporting.ReportProcessError(Config.ExtractorName, Constants.ERR_META_EXTR, ex.Message, ex.StackTrace, xmlData);
                ret = MetaExtractorResult.FatalError;
                try
                {
                    if (Config.Debug && objArchiverData != null && File.Exists(objArchiverData.LocalDataPath))
                        File.Copy(objArchiverData.LocalDataPath, Path.Combine(Config.DebugFolder, TmpPath.GetFileName(objArchiverData.LocalDataPath, true)));
                }
                catch
                { }
            }
            return ret;
        }

        private MetaExtractorResult StoreAndExtractData(ArchiverData objArchiverData, ArchiverMetadataStorage objMetadataStorage, bool isHtml, out XmlDocument xmlMetaData)
        {
            string file = objArchiverData.LocalDataPath;
            if (!File.Exists(file))
                throw new Exception("File " + file + " does not exist!");

            string headers = "";
            string text = "";
            long length = new FileInfo(file).Length;
            if (Config.ExtractedContentSkipSize > 0 && length > Config.ExtractedContentSkipSize)
            {
                Log.Write(String.Format("Content of file '{0}' is larger ({1}) than the maximum processing size ({2}), skipping", file, new FileSize(length, FileSizeEnum.BY).ToString(), new FileSize(Config.ExtractedContentSkipSize, FileSizeEnum.BY).ToString()));
            }
            else
            {
                using (StreamReader reader = new StreamReader(file, Encoding.Default, true))
                    text = reader.ReadToEnd();
                if (isHtml)
                {
                    Match title = Regex.Match(text, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (title.Success)
                        headers = "title:" + HtmlToText.Convert(title.Groups[1].Value).Trim() + "\r\n";
                    // A blank before each tag keeps the words of neighbouring elements apart.
                    text = Regex.Replace(HtmlToText.Convert(text.Replace("<", " <")), @"\s+", " ").Trim();
                }
                if (Config.ExtractedContentMaxSize > 0 && text.Length > Config.ExtractedContentMaxSize)
                    text = text.Substring(0, Config.ExtractedContentMaxSize);
            }

            xmlMetaData = null;
            XmlClassUtils.StoreFullTextHeaders(Name, objMetadataStorage.metadatastorageid, FullTextContentFilterUtils.Process(headers, Config.ContentFilter), ref xmlMetaData);
            XmlClassUtils.StoreFullTextData(Assembly.GetExecutingAssembly().FullName, objMetadataStorage.metadatastorageid, FullTextContentFilterUtils.Process(text, Config.ContentFilter), ref xmlMetaData);
            XmlClassUtils.SetFlag(Name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Config.ExtractorFlagName, ref xmlMetaData);

            Config.ExtractedItemsNo++;
            return MetaExtractorResult.OK;
        }
    }
}
