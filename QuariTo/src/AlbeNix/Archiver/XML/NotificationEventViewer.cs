/*
 * Describes an event-log entry in a NOTIFICATION_EVENT_VIEWER element: source, category, message
 * text, event id and entry type. The type is stored as an int in _TYPE and exposed as
 * System.Diagnostics.EventLogEntryType through TYPE. Loading and the INotification code follow the
 * same pattern as NotificationError.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName = "NOTIFICATION_EVENT_VIEWER", DataType = "QuariTo.AlbeNix.Archiver.NotificationEventViewer", IsNullable = false )]

	public class NotificationEventViewer : INotification
	{
		// Inermaidate Fields
		[XmlElement( DataType = "string" )]
		public string SOURCE;
		[XmlElement( DataType = "string" )]
		public string CATEGORY;
		[XmlElement( DataType = "string" )]
		public string EVENT;
		[XmlElement( DataType = "int" )]
		public int EVENTID;
		[XmlElement( DataType = "int" )]
		private int _TYPE;
		/// <summary>
		/// The cast does not check the value. For example, 2 reads as EventLogEntryType.Warning,
		/// but 0 or 3 come back as enum values with no name.
		/// </summary>
		public EventLogEntryType TYPE
		{
			get { return (EventLogEntryType)_TYPE; }
			set { _TYPE = (int)value; }
		}

		/// <summary> REQUIRED BY SERIALIZER - XMLEXCAHNGE.DLL</summary>
		public NotificationEventViewer() { }

		public NotificationEventViewer( XmlDocument xmldoc ) : this()
		{
			NotificationEventViewer nots = LoadFromXml( xmldoc );
			this.CopyForm( nots );
		}

		private void CopyForm( NotificationEventViewer Source )
		{
			if ( Source == null ) return;
			// The backing int is copied directly, so any stored number passes through unchanged.
			this._TYPE = Source._TYPE;
			this.SOURCE = Source.SOURCE;
			this.CATEGORY = Source.CATEGORY;
			this.EVENT = Source.EVENT;
			this.EVENTID = Source.EVENTID;
		}

		public static NotificationEventViewer LoadFromXml( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (NotificationEventViewer)XMLExImp.FromNode( typeof( NotificationEventViewer ), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if ( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}

		public string NotificationCode
		{
			// Identifies this notification kind to code that handles INotification objects.
			get { return "NotificationEvent"; }
		}

		/// <summary>
		/// <para>The XPath Required to reference and select the required node.</para>
		/// </summary>
		public static readonly string XPath = "//ROOT/NOTIFICATION_EVENT_VIEWER";
	}
}
