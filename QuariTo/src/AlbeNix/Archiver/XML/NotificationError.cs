/*
 * Carries an error report in a NOTIFICATION_ERROR element as string child elements: computer,
 * code, description, source, stack, additional info, related XML and a path. As an INotification
 * it reports the fixed code "NotificationError". The XmlDocument constructor fills the object from
 * the first matching element through LoadFromXml and CopyForm.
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
	[XmlRoot ( ElementName="NOTIFICATION_ERROR", DataType="QuariTo.AlbeNix.Archiver.Data.Classes.NotificationError", IsNullable=false)]
	public class NotificationError : INotification
	{
		// Inermaidate Fields
		[XmlElement(DataType="string")]
		public string computer;
		[XmlElement(DataType="string")]
		public string code;
		[XmlElement(DataType="string")]
		public string description;
		[XmlElement(DataType="string")]
		public string source;
		[XmlElement(DataType="string")]
		public string stack;
		[XmlElement(DataType="string")]
		public string additionalInfo;
		[XmlElement(DataType="string")]
		public string xmldata;
		[XmlElement(DataType="string")]
		public string path;

		/// <summary> REQUIRED BY SERIALIZER - XMLEXCAHNGE.DLL</summary>
		public NotificationError() { }

		public NotificationError( XmlDocument xmldoc ): this()
		{
			NotificationError nots = LoadFromXml( xmldoc );
			this.CopyForm( nots );
		}

		private void CopyForm( NotificationError Source )
		{
			// If no element was loaded, every field stays null.
			if ( Source == null ) return;

			this.computer = Source.computer;
			this.code = Source.code;
			this.description = Source.description;
			this.source = Source.source;
			this.stack = Source.stack;
			this.xmldata = Source.xmldata;
			this.additionalInfo = Source.additionalInfo;
			this.path = Source.path;
		}

		public static NotificationError LoadFromXml( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return null;
			// XPath is declared at the end of the class, but as a static readonly field it is set
			// before any static method runs, so its position does not matter.
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (NotificationError)XMLExImp.FromNode( typeof(NotificationError), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}

		public string NotificationCode
		{
			// The code is constant per type and tells this notification apart from
			// NotificationEventViewer's "NotificationEvent".
			get { return "NotificationError"; }
		}

		/// <summary>
		/// <para>The XPath Required to reference and select the required node.</para>
		/// </summary>
		public static readonly string XPath = "//ROOT/NOTIFICATION_ERROR";
	}
}
