/*
 * Maps antivirus results stored in an XML document to objects through XmlSerializer attributes.
 * AntiVirusData reads the ANTIVIRUS element under ROOT, with component, scan date, result, found
 * count and virus names; AntiVirusReportLog reads AVReport elements with archiver, scanner,
 * result, virus list and file locations. Both find their node with a fixed XPath, convert it
 * through XMLExImp.FromNode, and offer an Exists check that is false for a null document or a
 * missing node.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Archiver.XML
{

    #region AntiVirus

    [Serializable]
    [XmlRoot(ElementName = "ANTIVIRUS",DataType = "QuariTo.AlbeNix.Archiver.AntiVirus", IsNullable = false)]
    public class AntiVirusData
    {
        /// <summary>
        /// The leading // lets ROOT sit at any depth; only the first matching ANTIVIRUS node is
        /// used.
        /// </summary>
        public static readonly string XPath = "//ROOT/ANTIVIRUS";

        [XmlAttribute(DataType = "string")]
        public string component;

        [XmlAttribute(DataType = "dateTime")]
        public DateTime date;

        [XmlAttribute(DataType = "int")]
        public int result;

        [XmlAttribute(DataType = "int")]
        public int virusfound;

        [XmlElement]
        public VirusName[] VIRUS;

        [XmlRoot(ElementName = "VIRUS", IsNullable = false)]
        public class VirusName
        {
            [XmlAttribute(DataType = "string")]
            public string name;
        }

        #region Constructor

        public AntiVirusData()
        {
        }

        /// <summary>
        /// Loads a temporary instance from the document and copies its fields into this object.
        /// </summary>
        public AntiVirusData(XmlDocument xmldoc)
            : this()
        {
            AntiVirusData TempForm = LoadFromXml(xmldoc);
            CopyForm(TempForm);
        }

        #endregion

        /// <summary>
        /// A null source, as LoadFromXml returns for a null document, leaves every field at its
        /// default. The virus array is rebuilt with new VirusName objects rather than shared.
        /// </summary>
        private void CopyForm(AntiVirusData Source)
        {
            if (Source == null)
                return;

            this.component = Source.component;
            this.date = Source.date;
            this.result = Source.result;
            this.virusfound = Source.virusfound;
            if (Source.VIRUS != null)
            {
                this.VIRUS = new VirusName[Source.VIRUS.Length];
                for (int i = 0; i < Source.VIRUS.Length; i++)
                {
                    this.VIRUS[i] = new VirusName();
                    this.VIRUS[i].name = Source.VIRUS[i].name;
                }
            }
        }

       

        public static AntiVirusData LoadFromXml(XmlDocument xmldoc)
        {

            if (xmldoc == null)
                return null;

            XmlNode node = xmldoc.SelectSingleNode(XPath);
            return (AntiVirusData)QuariTo.Utils.XMLExImp.FromNode(typeof(AntiVirusData), node);
        }
        

        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                return false;

            XmlNode node = xmldoc.SelectSingleNode(XPath);
            if (node == null)
                return false;
            return true;
        }
    }

   
    #endregion

    [Serializable]
    [XmlRoot(ElementName = "AVReport", DataType = "QuariTo.AlbeNix.Archiver.Events.AntiVirus", IsNullable = false)]
    public class AntiVirusReportLog
    {

        public static readonly string XPath = "//ROOT/AVReport";

		[XmlElement(DataType = "string")]
		public string ArchiverName;

        [XmlElement(DataType = "string")]
        public string AntiVirus;

		[XmlElement]
		public AntiVirusScanResult result;

        /// <summary>
        /// XmlIgnore fields are never read from or written to the XML; they keep whatever callers
        /// assign.
        /// </summary>
        [XmlIgnore]
        public int status;

		[XmlIgnore]
		public int threatType;

		[XmlIgnore]
		public string threatInfo;

		[XmlElement]
        public Virus[] VIRUS;

        [XmlElement(DataType = "dateTime")]
        public DateTime date;

        [XmlRoot(ElementName = "VIRUS", IsNullable = false)]
        public class Virus
        {
            [XmlAttribute(DataType = "string")]
            public string name;
        }
       

        [XmlElement(DataType = "string")]
        public string Name;

        [XmlElement(DataType = "string")]
        public string OriginalPath;

        [XmlElement(DataType = "string")]
        public string OldLocation;

        [XmlElement(DataType = "string")]
        public string NewLocation;

        public static AntiVirusReportLog LoadFromXml(XmlDocument xmldoc)
        {

            if (xmldoc == null)
                return null;

            XmlNode node = xmldoc.SelectSingleNode(XPath);
            return (AntiVirusReportLog)QuariTo.Utils.XMLExImp.FromNode(typeof(AntiVirusReportLog), node);
        }

        /// <summary>
        /// Converts every AVReport node under any ROOT, in document order, into its own object; no
        /// match gives an empty list. Unlike LoadFromXml there is no null check, so xmldoc must not
        /// be null.
        /// </summary>
        public static System.Collections.Generic.List<AntiVirusReportLog> LoadAllFromXml(XmlDocument xmldoc)
        {
            System.Collections.Generic.List<AntiVirusReportLog> listOfAVReports = new System.Collections.Generic.List<AntiVirusReportLog>();
            foreach (XmlNode node in xmldoc.SelectNodes(XPath))
            {
                listOfAVReports.Add((AntiVirusReportLog)QuariTo.Utils.XMLExImp.FromNode(typeof(AntiVirusReportLog), node));
            }

            return listOfAVReports;
        }

        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                return false;

            XmlNode node = xmldoc.SelectSingleNode(XPath);
            if (node == null)
                return false;
            return true;
        }

        #region Constructor

        public AntiVirusReportLog()
        {
        }
        #endregion

    }
}
