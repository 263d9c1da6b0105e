/*
 * Holds a set of flags, a threshold, a delay interval and a list of recipient lookups, and
 * converts them to and from XML through IXmlSerializable. Writing is done field by field in
 * WriteXml, while reading is handed whole to XmlSerializationUtils.PopulateObject.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	#region AddressHarvest
	[Serializable]
	public class AddressHarvest : IAddressHarvest, IXmlSerializable
	{
		private bool _enable;
		private int _threshold;
		private bool _blacklistIP;
		private bool _rejectDelay;
		private TimeSpanEx _delayInterval;
		private List<IRecipientLookup> _lookupPoints;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor; it leaves every flag false,
		/// Threshold 0 and DelayInterval null.
		/// </summary>
		public AddressHarvest() : this(false, 0, false, false, null) { }

		public AddressHarvest(bool enable, int threshold, bool blacklistIP, bool rejectDelay, TimeSpanEx delayInterval)
		{
			_enable = enable;
			_threshold = threshold;
			_blacklistIP = blacklistIP;
			_rejectDelay = rejectDelay;
			_delayInterval = delayInterval;
			// The list is created only here and LookupPoints has no setter, so callers change this
			// same list rather than replacing it.
			_lookupPoints = new List<IRecipientLookup>();
		}

		public bool Enable
		{
			get { return _enable; }
			set { _enable = value; }
		}

		public int Threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

		public bool BlacklistIP
		{
			get { return _blacklistIP; }
			set { _blacklistIP = value; }
		}

		public bool RejectDelay
		{
			get { return _rejectDelay; }
			set { _rejectDelay = value; }
		}

		public TimeSpanEx DelayInterval
		{
			get { return _delayInterval; }
			set { _delayInterval = value; }
		}

		public List<IRecipientLookup> LookupPoints
		{
			get { return _lookupPoints; }
		}

		#region IXmlSerializable
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			XmlSerializationUtils.PopulateObject(reader, this);
		}

		public void WriteXml(XmlWriter writer)
		{
			// Built once per call for the RecipientLookup type and reused for every lookup item
			// below, so each item must be of a type this serializer accepts.
			XmlSerializer GetRecipientsSerializer = new XmlSerializer(typeof(RecipientLookup));
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteElementString("Enable", XmlConvert.ToString(Enable));
				xmlw.WriteElementString("Threshold", XmlConvert.ToString(Threshold));
				xmlw.WriteElementString("BlacklistIP", XmlConvert.ToString(BlacklistIP));
				xmlw.WriteElementString("RejectDelay", XmlConvert.ToString(RejectDelay));
				// The TimeSpanEx is written by its own serializer inside a DelayInterval wrapper
				// element, not as a plain string.
				xmlw.WriteStartElement("DelayInterval");
				XmlSerializer seriallizer = new XmlSerializer(typeof(TimeSpanEx));
				seriallizer.Serialize(xmlw, DelayInterval);
				xmlw.WriteEndElement();
				foreach (IRecipientLookup rl in LookupPoints)
				{
					GetRecipientsSerializer.Serialize(xmlw, rl);
				}
			}
		}

		#endregion
	}
	#endregion
}
