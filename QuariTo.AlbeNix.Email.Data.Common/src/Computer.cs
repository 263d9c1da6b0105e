using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Stores properties about a Computer
    /// </summary>
    [Serializable]
    public class Computer : IComputer, IXmlSerializable
    {
        /// <summary>
        /// Private member to store the product type
        /// </summary>
        private ProductTypeEnum _productType;

        /// <summary>
        /// Private member to store the computer name
        /// </summary>
        private string _name;

        /// <summary>
        /// Private member to store the computer's remote port
        /// </summary>
        private int _remoteport;

        /// <summary>
        /// Constructor
        /// </summary>
        public Computer()
            : this((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "", 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="c">Computer to copy</param>
        public Computer(IComputer c)
        {
            // Copies field by field; a null argument throws before anything is assigned.
            _productType = c.ProductType;
            _name = c.Name;
            _remoteport = c.RemotePort;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="productType">Product type</param>
        /// <param name="name">Computer name</param>
        /// <param name="remotePort">Computer remote port</param>
        public Computer(ProductTypeEnum productType, string name, int remotePort)
        {
            _productType = productType;
            _name = name;
            _remoteport = remotePort;
        }

        /// <summary>
        /// Gets or sets the product type
        /// </summary>
        public ProductTypeEnum ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        /// <summary>
        /// Gets or sets the computer name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the computer's remote port
        /// </summary>
        public int RemotePort
        {
            get { return _remoteport; }
            set { _remoteport = value; }
        }

        /// <summary>
        /// No schema is supplied, as the IXmlSerializable contract allows for classes that write
        /// their own XML.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }
        
        public void ReadXml(XmlReader reader)
        {
            // Reading is delegated to the shared helper, so element names written below must match
            // the property names it fills.
            XmlSerializationUtils.PopulateObject(reader, this);
        }
        
        public void WriteXml(XmlWriter writer)
        {
            // The element order here is the on-disk format; renaming an element breaks loading of
            // settings already saved.
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                // The enum is stored by name, so renaming a ProductTypeEnum member makes older
                // settings unreadable by Enum.Parse.
                xcw.WriteElementString("ProductType", ProductType.ToString());
                xcw.WriteElementString("Name", Name);
                xcw.WriteElementString("RemotePort", RemotePort.ToString());
            }
        }
    }
}
