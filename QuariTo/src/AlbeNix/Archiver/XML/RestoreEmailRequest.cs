/*
 * Describes a RESTORE_EMAIL_REQUEST made of attributes only: location id, entry id, destination
 * path, metadata source location id and an overwrite flag. The XmlDocument constructor loads the
 * first matching element and copies all five values. When nothing is loaded, they keep their
 * defaults of null, 0 and false.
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
	[XmlRoot( ElementName="RESTORE_EMAIL_REQUEST", DataType="QuariTo.AlbeNix.Archiver.RestoreEmailRequest", IsNullable = false )]
	public class RestoreEmailRequest
	{
		public static readonly string XPath="//ROOT/RESTORE_EMAIL_REQUEST";
		
		/// <summary>
		/// locationid and entryid are kept as strings, while metadatasourcelocationid below is a
		/// long.
		/// </summary>
		[XmlAttribute( DataType="string" )]
		public string locationid;

		[XmlAttribute( DataType="string" )]
		public string entryid;

		[XmlAttribute( DataType="string" )]
		public string destinationPath;

		[XmlAttribute( DataType="long" )]
		public long metadatasourcelocationid;

		/// <summary>
		/// A missing attribute leaves this false.
		/// </summary>
		[XmlAttribute( DataType="boolean" )]
		public bool overwrite;

		public RestoreEmailRequest(){}

		public RestoreEmailRequest(XmlDocument xmldoc) : this()
		{
			RestoreEmailRequest data = LoadFromXml(xmldoc);
			this.CopyFrom( data );
		}

		private void CopyFrom( RestoreEmailRequest Source )
		{
			// A null load leaves every field at its default.
			if( Source == null ) return;
			this.locationid = Source.locationid;
			this.entryid = Source.entryid;
			this.destinationPath = Source.destinationPath;
			this.metadatasourcelocationid = Source.metadatasourcelocationid;
			this.overwrite = Source.overwrite;
		}

		public static RestoreEmailRequest LoadFromXml( XmlDocument xmldoc )
		{
			// Returns null only for a null document; otherwise the first matching node is handed
			// to XMLExImp.FromNode.
			if( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (RestoreEmailRequest)XMLExImp.FromNode( typeof(RestoreEmailRequest), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}
	}
}
