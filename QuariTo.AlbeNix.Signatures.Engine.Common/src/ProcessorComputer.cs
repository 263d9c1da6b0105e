/*
 * Holds an IComputer's product type, name and remote port. The constructor sets them once, and the
 * read-only properties only return them.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Engine.Common
{
    public class ProcessorComputer : IComputer
    {
        private ProductTypeEnum _productType;
        private string _name;
        private int _remotePort;

        /// <summary>
        /// remotPort is stored as given, with no range check, so zero or negative ports pass
        /// straight through.
        /// </summary>
        public ProcessorComputer(ProductTypeEnum productType, string name, int remotPort)
        {
            _productType = productType;
            _name = name;
            _remotePort = remotPort;
        }

        public string Name
        {
            get { return _name; }
        }

        public ProductTypeEnum ProductType
        {
            get { return _productType; }
        }

        public int RemotePort
        {
            get { return _remotePort; }
        }
    }
}
