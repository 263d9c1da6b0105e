using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// An IComputer implementation
    /// </summary>
    [Serializable]
    public class Computer : QuariTo.Common.IComputer
    {
        /// <summary>
        /// Every field is set only in the constructors and no property has a setter, so a Computer
        /// never changes after construction.
        /// </summary>
        private QuariTo.Common.ProductTypeEnum _productType;
        private string _name;
        private int _remoteport;

        // create from an IComputer interface
        public Computer(QuariTo.Common.IComputer c)
        {
            // The three values are copied once, so later changes to c do not show here. Passing
            // null throws NullReferenceException.
            _productType = c.ProductType;
            _name = c.Name;
            _remoteport = c.RemotePort;
        }

        // create a Computer object with the specified values
        public Computer(QuariTo.Common.ProductTypeEnum productType, string name, int remotePort)
        {
            _productType = productType;
            _name = name;
            _remoteport = remotePort;
        }

        /// <summary>
        /// Product type
        /// </summary>
        public QuariTo.Common.ProductTypeEnum ProductType
        {
            get { return _productType; }
        }

        /// <summary>
        /// Computer name
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Remote port number
        /// </summary>
        public int RemotePort
        {
            get { return _remoteport; }
        }
    }
}
