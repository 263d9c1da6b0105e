/*
 * Describes a TRANSPORT_EVENT_REQUEST element: version and date attributes, plus a SOURCE whose
 * attributes give the source type, provider, sender email, user id and message id. The XmlDocument
 * constructor loads the first matching element through XMLExImp.FromNode and copies SOURCE, date
 * and version from it. Exists only tests whether the element is present.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName="TRANSPORT_EVENT_REQUEST", DataType="QuariTo.AlbeNix.Archiver.ISEventRequest", IsNullable = false )]
	public class TransportEventRequest
	{
		public static readonly string XPath = "//ROOT/TRANSPORT_EVENT_REQUEST";

		public class Source
		{
			public class Path
			{
				public string OLD;
				public string NEW;
				public string FLAT;
			}
			[XmlAttribute( DataType="string" )]
			public string type;
			[XmlAttribute( DataType="string" )]
			public string provider;
			[XmlAttribute( DataType="string" )]
			public string senderEmail;
			[XmlAttribute( DataType="string" )]
			public string userGuid;
			[XmlAttribute( DataType="string" )]
			public string messageId;
		}
		[XmlAttribute( DataType="string" )]
		public string version;
		[XmlAttribute( DataType="string" )]
		public string date;
		/// <summary>
		/// Unlike ISEventRequest.SOURCE, this field has no initializer. It is null on a
		/// default-constructed object and stays null when loading finds nothing, so check it before
		/// reading its attributes.
		/// </summary>
		public Source SOURCE;

		public TransportEventRequest(){}

		public TransportEventRequest(XmlDocument xmldoc) : this()
		{
			TransportEventRequest data = LoadFromXml(xmldoc);
			this.CopyForm( data );
		}

		private void CopyForm( TransportEventRequest Source )
		{
			if( Source == null ) return;
			// A reference copy: the loaded object's Source instance is taken over, not duplicated.
			this.SOURCE = Source.SOURCE;
			this.date = Source.date;
			this.version = Source.version;
		}

		public static TransportEventRequest LoadFromXml(XmlDocument xmldoc)
		{
			if( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (TransportEventRequest)XMLExImp.FromNode( typeof(TransportEventRequest), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}
	}
}
