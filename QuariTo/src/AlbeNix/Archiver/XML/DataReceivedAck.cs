/*
 * Maps the DATA_RECEIVED_ACK element under ROOT onto an object holding one ArchiverData payload.
 * The XmlDocument constructor calls LoadFromXml, which passes the first node matching XPath to
 * XMLExImp.FromNode, and then copies the payload reference from the result. Exists only checks
 * whether the element is present.
 */
using System;
using System.ServiceProcess;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName="DATA_RECEIVED_ACK", DataType="QuariTo.AlbeNix.Archiver.DataReceivedAck", IsNullable=false)]
	public class DataReceivedAck
	{
		/// <summary>
		/// The leading "//" lets ROOT sit at any depth, and SelectSingleNode takes the first match
		/// in document order.
		/// </summary>
		public static readonly string XPath = "//ROOT/DATA_RECEIVED_ACK";

		public ArchiverData RECEIVED_DATA = new ArchiverData();

		public DataReceivedAck() { }

		public DataReceivedAck( XmlDocument xmldoc ): this()
		{
			DataReceivedAck edba = LoadFromXml( xmldoc );
			this.CopyForm( edba );
		}

		private void CopyForm( DataReceivedAck Source )
		{
			// When nothing was loaded, the ArchiverData created by the field initializer stays in
			// place.
			if( Source == null ) return;
			this.RECEIVED_DATA = Source.RECEIVED_DATA;
		}

		public static DataReceivedAck LoadFromXml( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (DataReceivedAck)XMLExImp.FromNode( typeof(DataReceivedAck), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}
	}
}
