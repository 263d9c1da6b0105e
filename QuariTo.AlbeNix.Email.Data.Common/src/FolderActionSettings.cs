/*
 * Holds the settings for one folder action (an on/off flag, an action type, a TimeSpanEx interval
 * and an optional folder id) and converts them to and from XML through IXmlSerializable. WriteXml
 * emits the child elements Enable, Type and Interval, and FolderId only when it has a value.
 * ReadXml matches child elements by name in any order and skips unknown ones. Any element that is
 * missing leaves its field at the value it already had.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class FolderActionSettings : IFolderActionSettings, IXmlSerializable
	{
		private bool _enable;
		private FolderActionTypeEnum _type;
		private TimeSpanEx _interval;
		private int? _folderId;

		/// <summary>
		/// Defaults to disabled, Deliver, an empty TimeSpanEx and no folder id.
		/// </summary>
		public FolderActionSettings()
			: this(false, FolderActionTypeEnum.Deliver, new TimeSpanEx(), null)
		{
		}

		public FolderActionSettings(bool enable, FolderActionTypeEnum type, TimeSpanEx interval, int? folderId)
		{
			_enable = enable;
			_type = type;
			_interval = interval;
			_folderId = folderId;
		}

		public bool Enable
		{
			get { return _enable; }
			set { _enable = value; }
		}

		public FolderActionTypeEnum Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public TimeSpanEx Interval
		{
			get { return _interval; }
			set { _interval = value; }
		}

		public int? FolderId
		{
			get { return _folderId; }
			set { _folderId = value; }
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// Only reads anything when the reader lands on an element, so empty or non-element
			// input leaves every field unchanged.
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
				{
					while (chunkReader.MoveToContent() == XmlNodeType.Element)
					{
						switch (chunkReader.Name)
						{
							case "Enable":
								// XmlConvert.ToBoolean takes "true", "false", "1" or "0" and
								// throws on any other text.
								_enable = XmlConvert.ToBoolean(chunkReader.ReadElementContentAsString());
								break;
							case "Type":
								// Enum.Parse matches the name written by Type.ToString() and
								// throws on an unknown name.
								_type = (FolderActionTypeEnum)Enum.Parse(typeof(FolderActionTypeEnum), chunkReader.ReadElementContentAsString());
								break;
							case "Interval":
								// If Interval has no TimeSpanEx child, _interval keeps its
								// previous value. In either case ReadEndElement then closes the
								// Interval element.
								if (chunkReader.ReadToDescendant("TimeSpanEx"))
								{
									_interval = (TimeSpanEx)new XmlSerializer(typeof(TimeSpanEx)).Deserialize(chunkReader);
								}
								chunkReader.ReadEndElement();
								break;
							case "FolderId":
								// Present only when a value was written, so a missing FolderId
								// leaves _folderId as it was (null after the parameterless
								// constructor).
								_folderId = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
								break;
							default:
								chunkReader.Skip();
								break;
						}
					}

					// Consumes the end tag that follows the last child element.
					chunkReader.ReadEndElement();					
				}
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteElementString("Enable", XmlConvert.ToString(Enable));
				chunkWriter.WriteElementString("Type", Type.ToString());

				chunkWriter.WriteStartElement("Interval");
				// Interval is nested inside its own wrapper element, which ReadXml expects when it
				// looks for the TimeSpanEx descendant.
				new XmlSerializer(typeof(TimeSpanEx)).Serialize(chunkWriter, Interval);
				chunkWriter.WriteEndElement();

				// A null FolderId writes no element at all, rather than an empty one that
				// XmlConvert.ToInt32 could not parse. For example, 5 is written as
				// <FolderId>5</FolderId>.
				if (FolderId != null)
				{
					chunkWriter.WriteElementString("FolderId", FolderId.ToString());
				}
			}
		}

		#endregion
	}
}
