using System.Net;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	internal class IPNet
	{
		private readonly IPAddress _net;
		private readonly IPAddress _mask;

		public IPAddress Net
		{
			get { return _net; }
		}

		public IPAddress Mask
		{
			get { return _mask; }
		}

		public bool IsValid
		{
			get { return _net != null && _mask != null; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPNet"/> class.
		/// </summary>
		/// <param name="net">IP address.</param>
		/// <param name="mask">IP Network mask.</param>
		public IPNet(string net, string mask)
		{
			// A string that fails to parse leaves the field null, which makes IsValid false; such
			// a net never matches.
			IPAddress.TryParse(net, out _net);
			IPAddress.TryParse(mask, out _mask);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IPNet"/> class.
		/// </summary>
		/// <param name="net">The net address.</param>
		/// <param name="mask">The mask.</param>
		public IPNet(IPAddress net, IPAddress mask)
		{
			_net = net;
			_mask = mask;
		}

		/// <summary>
		/// Determines whether this instance is belongs to the specified IP address.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <returns></returns>
		public bool BelongsTo(IPAddress address)
		{
			if (!IsValid)
				return false;

			byte[] bytesNet = _net.GetAddressBytes();

			byte[] bytesAddress = address.GetAddressBytes();
			// The address family must match the net address, so an IPv4 net never matches an IPv6
			// address.
			if (bytesNet.Length != bytesAddress.Length)
				return false;

			try
			{
				byte[] netFromAddress = Multibyte.And(bytesAddress, _mask.GetAddressBytes());
				return Multibyte.Compare(netFromAddress, bytesNet);
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Determines whether this instance is belongs to the specified IP address.
		/// </summary>
		/// <param name="address">The IP address.</param>
		/// <returns>
		///     <c>true</c> if this instance is belongs to the specified IP address; otherwise, <c>false</c>.
		/// </returns>
		public bool BelongsTo(string address)
		{
			IPAddress ip;
			// Unparsable addresses count as not belonging rather than throwing.
			if (!IPAddress.TryParse(address, out ip))
				return false;

			return BelongsTo(ip);
		}
	}
}
