/*
 * Holds a SQL script from a METADATA_STORAGE_SCRIPT element, with the same attributes and base64
 * body as DataStorageScript. SCRIPT gives the body as UTF-8 text, and SCRIPT_LIST splits it into
 * batches. Loading works the same way: the constructor copies the first matching element, and
 * LoadAllFromXml returns one object per element.
 */
using System;
using System.Data;
using System.ServiceProcess;
using System.Xml;
using System.Xml.Xsl;

using System.Xml.Serialization;
using QuariTo.Utils;
using System.Collections.Generic;
using System.Text;


namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName="METADATA_STORAGE_SCRIPT", DataType="QuariTo.AlbeNix.Archiver.DataStorageScript", IsNullable = false )]
	public class MetadataStorageScript
	{
		public static readonly string XPath = "//ROOT/METADATA_STORAGE_SCRIPT";

		[XmlAttribute]
		public XmlScriptObjectTypeEnum type;
		[XmlAttribute( DataType = "string" )]
		public string objectname;
		[XmlAttribute( DataType = "int" )]
		public int replace;
		[XmlAttribute]
		public XmlValueEncodingTypeEnum encoding;
		[XmlElement( DataType = "base64Binary" )]
		public byte[] _SCRIPT;

		[XmlIgnore]
		public string SCRIPT
		{
			get
			{
				if ( _SCRIPT == null )
				{
					return "";
				}
				return Encoding.UTF8.GetString( _SCRIPT );
			}
			set
			{
				// Null becomes an empty array, so SCRIPT then reads "" and SCRIPT_LIST returns no
				// batches.
				_SCRIPT = value != null ? Encoding.UTF8.GetBytes( value ) : new byte[0];
			}
		}
		[XmlIgnore]
		public string[] SCRIPT_LIST
		{
			get
			{
				List<string> ret = new List<string>();
				if ( _SCRIPT != null )
				{
					// CRLF is folded to LF before splitting, so both line-ending styles give the
					// same lines.
					string[] lines = Encoding.UTF8.GetString( _SCRIPT ).Replace( "\r\n", "\n" ).Split( '\n' );
					StringBuilder lineOutput = new StringBuilder();
					// split script by GO statement.
					foreach ( string line in lines )
					{
						// Unlike DataStorageScript, the GO test trims and upper-cases first, so
						// "go", " Go " and "GO\t" all end a batch. Consecutive separators add an
						// empty batch. For example, "A\nGO\ngo\nB" gives ["A\r\n", "", "B\r\n"].
						if ( line.Trim().ToUpper().Equals( "GO" ) )
						{
							ret.Add( lineOutput.ToString() );
							lineOutput = new StringBuilder();
						}
						else if ( line.Length > 0 )
						{
							// Each kept line is rejoined with CRLF. Empty lines are skipped, but
							// whitespace-only lines are kept.
							lineOutput.Append( string.Format( "{0}\r\n", line ) );
						}
					}
					// Any text left after the last separator becomes the final batch.
					if ( lineOutput.Length > 0 ) ret.Add( lineOutput.ToString() );
				}
				return ret.ToArray();
			}
		}

		public MetadataStorageScript() { }

		public MetadataStorageScript( XmlDocument xmldoc )
			: this()
		{
			MetadataStorageScript data = LoadFromXml( xmldoc );
			this.CopyForm( data );
		}

		private void CopyForm( MetadataStorageScript Source )
		{
			if ( Source == null ) return;
			this.type = Source.type;
			this.objectname = Source.objectname;
			this.replace = Source.replace;
			this.encoding = Source.encoding;
			// Copying through SCRIPT gives this instance its own byte array, built from the
			// decoded text.
			this.SCRIPT = Source.SCRIPT;
		}

		public static MetadataStorageScript LoadFromXml( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (MetadataStorageScript)XMLExImp.FromNode( typeof( MetadataStorageScript ), node );
		}

		public static List<MetadataStorageScript> LoadAllFromXml( XmlDocument xmldoc )
		{
			List<MetadataStorageScript> ret = new List<MetadataStorageScript>();
			// xmldoc must be non-null here, unlike the null-tolerant LoadFromXml and Exists.
			foreach ( XmlNode node in xmldoc.SelectNodes( XPath ) )
			{
				ret.Add( (MetadataStorageScript)XMLExImp.FromNode( typeof( MetadataStorageScript ), node ) );
			}
			return ret;
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}
	}
}
