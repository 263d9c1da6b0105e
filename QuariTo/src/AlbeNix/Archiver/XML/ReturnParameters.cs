/*
 * Holds the output of a stored procedure call from a RETURN_PARAMETERS element: the call date, the
 * procedure name and a PARAMETER list, where each entry has a name, a length and a string VALUE.
 * It loads like the other message classes, but CopyForm deep-copies each parameter, and
 * GetParameter looks one up by name regardless of case.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName="RETURN_PARAMETERS", DataType="QuariTo.AlbeNix.Archiver.ReturnParameters", IsNullable = false )]
	public class ReturnParameters
	{
		public static readonly string XPath = "//ROOT/RETURN_PARAMETERS";

		[XmlRoot( ElementName="PARAMETER", IsNullable = false )]
		public class Parameter
		{
			[XmlAttribute( DataType="string" )]
			public string name;
			[XmlAttribute( DataType="int" )]
			public int length;
			[XmlElement( DataType="string" )]
			public string VALUE;
		}
		[XmlAttribute( DataType="dateTime" )]
		public DateTime date;
		[XmlAttribute( DataType="string" )]
		public string sprocname;
		/// <summary>
		/// Starts as an empty array, so GetParameter on an unloaded instance returns null instead
		/// of failing.
		/// </summary>
		public Parameter[] PARAMETER = new Parameter[0];

		public ReturnParameters() { }

		public ReturnParameters( XmlDocument xmldoc ) : this()
		{
			ReturnParameters RSet = LoadFromXml( xmldoc );
			this.CopyForm( RSet );
		}

		private void CopyForm( ReturnParameters Source )
		{
			if( Source == null ) return;
			this.date = Source.date;
			this.sprocname = Source.sprocname;
			// If the loaded object has no parameter array, the empty array from the initializer is
			// kept.
			if( Source.PARAMETER != null )
			{
				this.PARAMETER = new Parameter[Source.PARAMETER.Length];
				for( int i=0;i<Source.PARAMETER.Length;i++ )
				{
					// Each entry is a new Parameter, so later changes here do not reach the loaded
					// object.
					this.PARAMETER[i] = new Parameter();
					this.PARAMETER[i].name = Source.PARAMETER[i].name;
					this.PARAMETER[i].length = Source.PARAMETER[i].length;
					this.PARAMETER[i].VALUE = Source.PARAMETER[i].VALUE;
				}
			}
		}

		public static ReturnParameters LoadFromXml( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (ReturnParameters)XMLExImp.FromNode( typeof(ReturnParameters), node );
		}

		public static List<ReturnParameters> LoadAllFromXml( XmlDocument xmldoc )
		{
			List<ReturnParameters> ret = new List<ReturnParameters>();
			// xmldoc must be non-null. The result holds one object per matching element, in
			// document order.
			foreach( XmlNode node in xmldoc.SelectNodes( XPath ))
			{
				ret.Add( (ReturnParameters)XMLExImp.FromNode( typeof(ReturnParameters), node ) );
			}
			return ret;
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}

		public ReturnParameters.Parameter GetParameter( string name )
		{
			// Both sides are upper-cased, so "@Result" finds "@RESULT", and the first match wins
			// when names repeat. Both name and every parameter's name must be non-null.
			name = name.ToUpper();
			foreach( ReturnParameters.Parameter param in PARAMETER )
			{
				if( param.name.ToUpper().Equals( name ) )
				{
					return param;
				}
			}
			return null;
		}
	}
}
