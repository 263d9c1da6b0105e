/*
 * Holds a SQL script carried in a DATA_STORAGE_SCRIPT element, with attributes for the object
 * type, object name, replace flag and encoding, and the script body stored as base64 bytes in
 * _SCRIPT. SCRIPT reads and writes that body as UTF-8 text, and SCRIPT_LIST cuts it into batches
 * at GO lines. The XmlDocument constructor loads the first matching element and copies it field by
 * field, while LoadAllFromXml builds one object per matching element.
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
	[XmlRoot( ElementName="DATA_STORAGE_SCRIPT", DataType="QuariTo.AlbeNix.Archiver.DataStorageScript", IsNullable = false )]
	public class DataStorageScript
	{
		public static readonly string XPath = "//ROOT/DATA_STORAGE_SCRIPT";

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
		public string[] SCRIPT_LIST
		{
			get
			{
				List<string> ret = new List<string>();
				if ( _SCRIPT != null )
				{
					// Line endings are first normalised to "\n", so CRLF and LF scripts split the
					// same way.
					string[] lines = Encoding.UTF8.GetString( _SCRIPT ).Replace( "\r\n", "\n" ).Split( '\n' );
					StringBuilder lineOutput = new StringBuilder();
					// split script by GO statement.
					foreach ( string line in lines )
					{
						// The separator must be exactly "GO", so "go" or " GO " stay inside the
						// batch. A GO at the start or straight after another GO adds an empty
						// string. For example, "A\r\nGO\r\n\r\nB" gives ["A\r\n", "B\r\n"], and
						// the blank line is dropped.
						if ( line.Equals( "GO" ) )
						{
							ret.Add( lineOutput.ToString() );
							lineOutput = new StringBuilder();
						}
						else if ( line.Length > 0 )
						{
							lineOutput.Append( string.Format( "{0}\r\n", line ) );
						}
					}
					// Text after the last GO becomes the final batch. A script that ends in GO
					// adds no empty batch at the end.
					if ( lineOutput.Length > 0 ) ret.Add( lineOutput.ToString() );
				}
				return ret.ToArray();
			}
		}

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
				// Null is stored as an empty array, so SCRIPT then reads back "" and SCRIPT_LIST
				// returns an empty array.
				_SCRIPT = value != null ? Encoding.UTF8.GetBytes( value ) : new byte[0];
			}
		}

		public DataStorageScript() { }

		public DataStorageScript( XmlDocument xmldoc )
			: this()
		{
			DataStorageScript data = LoadFromXml( xmldoc );
			this.CopyForm( data );
		}

		private void CopyForm( DataStorageScript Source )
		{
			if ( Source == null ) return;
			this.type = Source.type;
			this.objectname = Source.objectname;
			this.replace = Source.replace;
			this.encoding = Source.encoding;
			// Assigning through SCRIPT re-encodes the text, so this instance gets its own byte
			// array instead of sharing Source's.
			this.SCRIPT = Source.SCRIPT;
		}

		public static DataStorageScript LoadFromXml( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (DataStorageScript)XMLExImp.FromNode( typeof( DataStorageScript ), node );
		}

		/// <summary>
		/// Unlike LoadFromXml, this requires a non-null xmldoc. Results follow document order, and
		/// no matches give an empty list.
		/// </summary>
		public static List<DataStorageScript> LoadAllFromXml( XmlDocument xmldoc )
		{
			List<DataStorageScript> ret = new List<DataStorageScript>();
			foreach ( XmlNode node in xmldoc.SelectNodes( XPath ) )
			{
				ret.Add( (DataStorageScript)XMLExImp.FromNode( typeof( DataStorageScript ), node ) );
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
