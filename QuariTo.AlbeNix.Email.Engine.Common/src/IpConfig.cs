using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Net;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Reads the host name, domain name and DNS server list once, at construction, through the
	/// Windows IP Helper GetNetworkParams call.
	/// </summary>
	public class IpConfig:IDisposable
	{

		[DllImport("iphlpapi.dll", CharSet=CharSet.Ansi)]
		private static extern int GetNetworkParams(IntPtr
			pFixedInfo, ref uint pBufOutLen);

		const int MAX_HOSTNAME_LEN    =   128  ;
		const int MAX_DOMAIN_NAME_LEN =   128  ;
		const int MAX_SCOPE_ID_LEN    =   256  ;

		/// <summary>
		/// Pack=1 and the fixed string lengths (each limit plus 4) must match the native layout
		/// byte for byte, or every field after the first would be read from the wrong offset.
		/// </summary>
		[ StructLayout( LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1) ]
		struct FIXED_INFO {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_HOSTNAME_LEN + 4)]
			public	String HostName; 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_DOMAIN_NAME_LEN + 4)]
			public	String DomainName; 
			public IntPtr  CurrentDnsServer ; 
			public  IP_ADDR_STRING DnsServerList ; 
			public uint NodeType; 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_SCOPE_ID_LEN + 4)]
			public String ScopeId; 
			public uint EnableRouting; 
			public uint EnableProxy; 
			public uint EnableDns; 
		}

		[ StructLayout( LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1) ]
		struct IP_ADDR_STRING {
			public IntPtr Next;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] // IP_ADDRESS_STRING.String is a 4*4 char array
			public String IpAddress; 
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] // IP_ADDRESS_STRING.Mask is a 4*4 char array
			public String IpMask;
			public uint Context; 
		}
		String hostName;
		String domainName;
		List<IPAddress> dnsServers;

		public IpConfig()
		{
			GetParms();
		}
		private void GetParms() 
		{
			uint size = 0;
			ArrayList dnsList = new ArrayList();

			//The size of the structure is filled into size
			int ret = GetNetworkParams( IntPtr.Zero, ref size);
			// The first call passes no buffer only to learn the needed size, so 111 (buffer
			// overflow) is the expected answer; any other code means the call itself failed.
			if ( ret != 111) 
				throw new ApplicationException("Error calling GetNetworkParams().");
			
			//we allocate the specified bytes/size and get an IntPtr to that memory block.
			IntPtr pBuf = Marshal.AllocHGlobal( (int) size);
			ret = GetNetworkParams(pBuf, ref size);
			if ( ret != 0)
				throw new ApplicationException("Error getting adapter info.");
			
			FIXED_INFO fi = (FIXED_INFO) Marshal.PtrToStructure(pBuf, typeof(FIXED_INFO));
			//cast the IntPtr to our DLL structure

			hostName = fi.HostName;
			domainName = fi.DomainName;

			// The first DNS server is stored inline in the structure; the rest form a linked list
			// followed through Next pointers inside the same buffer.
			IP_ADDR_STRING adr = fi.DnsServerList;
			IPAddress ip = GetIP(adr.IpAddress);
			if (ip != null)
				dnsList.Add(ip);

			while (adr.Next != IntPtr.Zero) {
				adr = (IP_ADDR_STRING) Marshal.PtrToStructure(adr.Next, typeof(IP_ADDR_STRING));
				ip = GetIP(adr.IpAddress);
				// Reading stops at the first entry that does not parse as an address, so later
				// entries are dropped.
				if (ip != null)
					dnsList.Add(ip);
				else
					break;
			}

            dnsServers = new List<IPAddress>((IPAddress[])dnsList.ToArray(typeof(IPAddress)));

			// The buffer is freed only after the whole list has been walked, because the Next
			// pointers point into it.
			Marshal.FreeHGlobal( pBuf );
		}

		/// <summary>
		/// Returns null for a null, empty or unparsable string rather than throwing, so callers can
		/// simply skip bad entries.
		/// </summary>
		private IPAddress GetIP(String ipString)
		{
			//The string is empty
			if (ipString == null || ipString == "")
				return null;

			try 
			{
				//try to parse the svtring into a IPAddress
				//string gets sucked "as is".. if not a valid IP, an
				//exception gets thrown and we return null
				return IPAddress.Parse(ipString);
			}
			catch 
			{
				//all we do is supress the exception
				return null;
			}
		}

		public String HostName
		{
			get 
			{
				return hostName;
			}
		}

		public String DomainName
		{
			get 
			{
				return domainName;
			}
		}

		public List<IPAddress> DnsServers
		{
			get
			{
				return dnsServers;
			}
		}

        public void Dispose()
        {
        }
	}
}
