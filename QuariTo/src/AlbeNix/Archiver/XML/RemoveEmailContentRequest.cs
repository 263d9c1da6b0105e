/*
 * Carries a REMOVE_EMAIL_CONTENT_REQUEST with the message's url, entry id and metadata source
 * location id. It also holds text and HTML bodies, stored as base64 bytes in _TEXT and _HTML and
 * read as UTF-8 through TEXT and HTML. The XmlDocument constructor loads the first matching
 * element and copies it through CopyFrom.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName="REMOVE_EMAIL_CONTENT_REQUEST", DataType="QuariTo.AlbeNix.Archiver.RemoveEmailContentRequest", IsNullable = false )]
	public class RemoveEmailContentRequest
	{
		public static readonly string XPath = "//ROOT/REMOVE_EMAIL_CONTENT_REQUEST";

		[XmlAttribute( DataType = "string" )]
		public string url;

		[XmlAttribute( DataType = "string" )]
		public string entryID;

		[XmlAttribute( DataType = "long" )]
		public long metaDataSourceLocationID;

		[XmlElement( DataType = "base64Binary" )]
		public byte[] _TEXT;

		[XmlElement( DataType = "base64Binary" )]
		public byte[] _HTML;

		[XmlIgnore]
		public string TEXT
		{
			get
			{
				if ( _TEXT == null )
				{
					return "";
				}
				return Encoding.UTF8.GetString( _TEXT );
			}
			set
			{
				// Null is stored as an empty array, so a cleared body reads back as "", the same
				// as one that was never set.
				_TEXT = value != null ? Encoding.UTF8.GetBytes( value ) : new byte[0];
			}
		}
		[XmlIgnore]
		public string HTML
		{
			get
			{
				if ( _HTML == null )
				{
					return "";
				}
				return Encoding.UTF8.GetString( _HTML );
			}
			set
			{
				// Works like TEXT: the string is encoded as UTF-8, and null becomes an empty
				// array.
				_HTML = value != null ? Encoding.UTF8.GetBytes( value ) : new byte[0];
			}
		}

		public RemoveEmailContentRequest() { }

		public RemoveEmailContentRequest( XmlDocument xmldoc )
			: this()
		{
			RemoveEmailContentRequest data = LoadFromXml( xmldoc );
			this.CopyFrom( data );
		}

		private void CopyFrom( RemoveEmailContentRequest Source )
		{
			if ( Source == null ) return;
			url = Source.url;
			entryID = Source.entryID;
			metaDataSourceLocationID = Source.metaDataSourceLocationID;
			// The byte arrays are assigned by reference, so this instance shares them with the
			// loaded object. Unlike the script classes, the text makes no UTF-8 round trip.
			_TEXT = Source._TEXT;
			_HTML = Source._HTML;
		}

		public static RemoveEmailContentRequest LoadFromXml( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (RemoveEmailContentRequest)XMLExImp.FromNode( typeof( RemoveEmailContentRequest ), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}
	}
}
