using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{

	/// <summary>
	///   A collection of a custom-disclaimer positions in the form supported by the Version 8
	///   SaveCustomDisclaimerMsgPart, SaveCustomDisclaimerMsgPartHtml, InsertCustomDisclaimerMsgPart, and
	///   InsertCustomDisclaimerMsgPartHtml methods, plus the EmailServer CustomDisclaimerPosition &amp; HtmlDisclaimerPosition
	///   values.
	/// </summary>
	/// 
	[System.Serializable()]
	public class CustomDisclaimerPositions : ICustomDisclaimerPositions, IXmlSerializable
		{

		#region Private Fields

		/// <summary>
		/// Items are kept in insertion order, and that order is what WriteXml writes and ReadXml
		/// rebuilds.
		/// </summary>
		private List<ICustomDisclaimerPosition>		_items;	// collection of the custom disclaimer positions

		#endregion
		
		#region Constructors

		/// <summary>
		///   The default Constructor.
		/// </summary>
		/// 
		//	===============================================================================
		public CustomDisclaimerPositions ()
		//	-------------------------------------------------------------------------------
			{
			// Created here so Items and ReadXml never see a null list; an empty list writes no
			// child elements.
			this._items = new List<ICustomDisclaimerPosition> ();
		  }

		#endregion

		#region Public Properties

		/// <summary>
		///   The collection of custom disclaimer positions.
		/// </summary>
		//	===============================================================================
		public List<ICustomDisclaimerPosition> Items
		//	-------------------------------------------------------------------------------
			{
			// The live list itself is returned, so callers add and remove entries directly.
			get
				{
				// --- return the items
				return this._items;
				}
			}


		#endregion

		#region IXmlSerialiable Methods

		/// <summary>
		///   Returns schema information for the serialized item.
		/// </summary>
		/// <returns>
		///   An <see cref="System.Xml.Schema.XmlSchema"/> that describes the XML representation of the
		///   object that is produced by the 
		///   <see cref="System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> method
		///   and consumed by the 
		///   <see cref="System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
		/// </returns>
		//	===============================================================================
		public XmlSchema GetSchema ()
		//	-------------------------------------------------------------------------------
			{
			// --- no schema
			return null;
		  }

		/// <summary>
		///   Generates an object from its XML representation.
		/// </summary>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
		//	===============================================================================
		public void ReadXml (XmlReader reader)
		//	-------------------------------------------------------------------------------
			{
			// --- work variables
			XmlSerializer	xmlSerializer1 = new XmlSerializer (typeof (CustomDisclaimerPosition));
			// Two serializers are needed because each XmlSerializer handles a single root type;
			// element names map to CustomDisclaimerPosition or CustomDisclaimerPosition2.
			XmlSerializer	xmlSerializer2 = new XmlSerializer (typeof (CustomDisclaimerPosition2));

			// --- make sure the reader is on the element node
			if (reader.MoveToContent () == XmlNodeType.Element)
				using (XmlChunkReader xmlChunkReader = new XmlChunkReader (reader))
					{
					// --- read until we run out of elements
					while (xmlChunkReader.MoveToContent () == XmlNodeType.Element)
						{
						// Any element name other than the two record formats is skipped, so
						// unknown or future entries are dropped without an error.
						switch (xmlChunkReader.Name)
							{
							// --- read the collection of custom disclaimers using the first serializer format
							case "CustomDisclaimerPosition":
								_items.Add ((ICustomDisclaimerPosition) xmlSerializer1.Deserialize (xmlChunkReader));
								// Deserialize has already moved the reader past this element, so
								// we continue straight to the next one and must not call Read
								// again, or the following sibling would be skipped.
								continue;
							
							// --- read the collection of custom disclaimers using the second serializer format
							case "CustomDisclaimerPosition2":
								// The double cast goes through ICustomDisclaimerPosition2 before
								// landing in the list as an ICustomDisclaimerPosition; an item
								// that does not implement both throws InvalidCastException here
								// and ends the read.
								_items.Add ((ICustomDisclaimerPosition) (ICustomDisclaimerPosition2) xmlSerializer2.Deserialize (xmlChunkReader));
								continue;
						  	}

						// --- not the right node , just read it
						xmlChunkReader.Read ();
						}
					
					// --- we've read only the elements we're interested in
					xmlChunkReader.ReadEndElement ();
			  }
	  	}

		/// <summary>
		///   Converts an object into its XML representation.
		/// </summary>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
		//	===============================================================================
		public void WriteXml (XmlWriter writer)
		//	-------------------------------------------------------------------------------
			{
			// --- work variables
			XmlSerializer	xmlSerializer1 = new XmlSerializer (typeof (CustomDisclaimerPosition));
			// The type check below must test ICustomDisclaimerPosition2 before falling back, so
			// extended records keep their extra data; ReadXml relies on the element names these
			// two serializers write.
			XmlSerializer	xmlSerializer2 = new XmlSerializer (typeof (CustomDisclaimerPosition2));

			// --- write out the collection of custom disclaimers to an XmlChunkWriter
			using (XmlChunkWriter xmlChunkWriter = new XmlChunkWriter (writer))
				// --- loop through all of the custom disclaimers
				foreach (ICustomDisclaimerPosition customDisclaimer in _items)
					// --- write out a ICustomDisclaimerPosition2 item using the second serializer
					if (customDisclaimer is ICustomDisclaimerPosition2)
						xmlSerializer2.Serialize (xmlChunkWriter, customDisclaimer);

					// --- otherwise write it out using the first serializer
					else
						xmlSerializer1.Serialize (xmlChunkWriter, customDisclaimer);
  		  }

		#endregion
		}
	}
