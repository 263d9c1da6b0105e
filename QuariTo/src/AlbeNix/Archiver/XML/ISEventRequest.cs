/*
 * Describes the IS_EVENT_REQUEST element as nested objects. The version and date attributes sit on
 * the request itself. SOURCE holds the type, provider, store, user and mailbox identifiers, plus a
 * PATH with old, new and flat paths. FLAGS holds the boolean evt_ attributes and a numeric VALUE
 * element. The XmlDocument constructor loads the first matching element through XMLExImp.FromNode
 * and takes over its SOURCE and FLAGS objects together with the two strings. Exists only checks
 * for the element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
	/// <summary>
	/// <para>Defines the structure of the XML</para>
	/// <para>Sample data is:</para>
	/// <code>
	/// &lt;IS_EVENT_REQUEST version="2.0" date="2005-06-13T09:14:50"&gt;
	/// 	 &lt;SOURCE storeGuid="" userGuid=""&gt;
	/// 	   &lt;PATH OLD="" NEW="" FLAT=""&gt;
	/// 	   &lt;/PATH&gt;
	/// 	 &lt;/SOURCE&gt;
	/// 	 &lt;FLAGS evt_new_item="1" evt_is_collection="false" evt_replicated_item="true" evt_is_delivered="true" evt_initnew="false" evt_softdelete="false" evt_harddelete="false" evt_move="false" evt_copy="false" evt_draft_create="false" evt_draft_save="false" evt_draft_checkin="false" evt_sync_begin="false" evt_sync_committed="false" evt_sync_aborted="false" evt_invalid_source_url="false" evt_invalid_url="false" evt_error="false"&gt;
	/// 	   &lt;VALUE&gt;3239432&lt;/VALUE&gt;
	/// 	 &lt;/FLAGS&gt;
	/// &lt;/IS_EVENT_REQUEST&gt;
	/// </code>
	/// </summary>
	[Serializable]
	[XmlRoot( ElementName="IS_EVENT_REQUEST", DataType="QuariTo.AlbeNix.Archiver.ISEventRequest", IsNullable = false )]
	public class ISEventRequest
	{
		public static readonly string XPath = "//ROOT/IS_EVENT_REQUEST";

		/// <summary>
		/// All identifiers here, including the store, user and mailbox GUIDs, are kept as raw
		/// strings and are not parsed.
		/// </summary>
		public class Source
		{
			public class Path
			{
				[XmlAttribute( DataType="string" )]
				public string OLD;
				[XmlAttribute( DataType="string" )]
				public string NEW;
				[XmlAttribute( DataType="string" )]
				public string FLAT;
			}
			[XmlAttribute( DataType="string" )]
			public string type;
			[XmlAttribute( DataType="string" )]
			public string provider;
			[XmlAttribute( DataType="string" )]
			public string storeGuid;
			[XmlAttribute( DataType="string" )]
			public string userGuid;
			[XmlAttribute( DataType="string" )]
			public string mailboxGuid;
			/// <summary>
			/// PATH is created up front, so a new Source never has a null PATH.
			/// </summary>
			public ISEventRequest.Source.Path PATH = new ISEventRequest.Source.Path();
		}
		/// <summary>
		/// Each evt_ attribute maps to its own bool, which is false until set.
		/// </summary>
		public class Flags
		{
			[XmlAttribute( DataType="boolean" )]
			public bool evt_new_item;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_is_collection;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_replicated_item;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_is_delivered;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_initnew;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_softdelete;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_harddelete;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_move;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_copy;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_draft_create;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_draft_save;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_draft_checkin;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_sync_begin;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_sync_committed;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_sync_aborted;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_invalid_source_url;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_invalid_url;
			[XmlAttribute( DataType="boolean" )]
			public bool evt_error;
			/// <summary>
			/// VALUE is a child element, not an attribute, and holds a 64-bit number such as the
			/// sample's 3239432.
			/// </summary>
			[XmlElement( DataType="long" )]
			public long VALUE;
		}
		[XmlAttribute( DataType="string" )]
		public string version;
		/// <summary>
		/// date stays as the raw attribute string and is not converted to DateTime, unlike
		/// ReturnParameters.date.
		/// </summary>
		[XmlAttribute( DataType="string" )]
		public string date;
		/// <summary>
		/// Both nested objects are created up front, so a default-constructed request has non-null
		/// SOURCE and FLAGS.
		/// </summary>
		public ISEventRequest.Source SOURCE = new ISEventRequest.Source();
		public ISEventRequest.Flags FLAGS = new ISEventRequest.Flags();
		

		public ISEventRequest(){}

		public ISEventRequest(XmlDocument xmldoc) : this()
		{
			ISEventRequest data = LoadFromXml(xmldoc);
			this.CopyForm( data );
		}

		private void CopyForm( ISEventRequest Source )
		{
			// When nothing was loaded, the SOURCE and FLAGS from the field initializers remain.
			if( Source == null ) return;
			// These are reference copies: this instance takes over the loaded object's SOURCE and
			// FLAGS rather than duplicating them.
			this.SOURCE = Source.SOURCE;
			this.FLAGS = Source.FLAGS;
			this.date = Source.date;
			this.version = Source.version;
		}

		public static ISEventRequest LoadFromXml(XmlDocument xmldoc)
		{
			if( xmldoc == null ) return null;
			XmlNode node = xmldoc.SelectSingleNode( XPath );
			return (ISEventRequest)XMLExImp.FromNode( typeof(ISEventRequest), node );
		}

		public static bool Exists( XmlDocument xmldoc )
		{
			if( xmldoc == null ) return false;
			return ( xmldoc.SelectSingleNode( XPath ) != null );
		}
	}
}
