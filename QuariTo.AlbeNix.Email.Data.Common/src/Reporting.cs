/*
 * Holds a reporting configuration made of an enable flag, a name and a connection string, each
 * freely settable. WriteXml emits them as Enable, Name and ConnectionString child elements of the
 * caller's current element. ReadXml hands this instance to XmlSerializationUtils.PopulateObject to
 * be filled from the reader.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    #region Reporting class
    [Serializable]
    public class Reporting : IReporting 
    {
        #region Member Variables
        private bool _enable;
        private string _name;
        private string _connectionString;
        #endregion

        #region Public Methods/Properties
        /// <summary>
        /// Starts disabled, with a null name and a null connection string.
        /// </summary>
        public Reporting() : this(false, null, null)
        {
        }

        public Reporting(bool enable, string name, string connectionString)
        {
            _enable = enable;
            _name = name;
            _connectionString = connectionString;
        }

        public bool Enable { get { return _enable; } set { _enable = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string ConnectionString { get { return _connectionString; } set { _connectionString = value; } }
        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            QuariTo.Common.XmlSerializationUtils.PopulateObject(reader, this);
        }

        public void WriteXml(XmlWriter writer)
        {
            using (QuariTo.Common.XmlChunkWriter xcw = new QuariTo.Common.XmlChunkWriter(writer))
            {
                // XmlConvert writes the flag as lowercase true or false, the XML Schema boolean
                // form.
                xcw.WriteElementString("Enable", XmlConvert.ToString(Enable));
                xcw.WriteElementString("Name", Name);
                xcw.WriteElementString("ConnectionString", ConnectionString);
            }
        }

        #endregion
    }
    #endregion
}
