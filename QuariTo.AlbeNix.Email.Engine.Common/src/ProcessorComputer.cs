/*
 * Describes a processor machine for IComputer by product type, name and remote port, all fixed
 * when it is constructed.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public class ProcessorComputer : IComputer
	{
		private ProductTypeEnum _productType;
		private string _name;
		private int _remotePort;

		public ProcessorComputer(ProductTypeEnum productType, string name, int remotPort)
		{
			_productType = productType;
			_name = name;
			_remotePort = remotPort;
		}

		public string Name {
			get { return _name; }
		}

		public ProductTypeEnum ProductType {
			get { return _productType; }
		}

		public int RemotePort {
			get { return _remotePort; }
		}
	}
}
