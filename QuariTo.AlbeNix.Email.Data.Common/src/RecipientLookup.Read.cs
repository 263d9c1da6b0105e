namespace QuariTo.AlbeNix.Email.Data.Common
{
    using System.Xml;

    public partial class RecipientLookup
    {
        /// <summary>
        /// Reads the elements that WriteXml writes, each into the property of its name.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            QuariTo.Common.XmlSerializationUtils.PopulateObject(reader, this);
        }
    }
}
