using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Represents a merge field counter that restarts every day and can be serialized to XML
	/// and subsequently deserialized from XML.
	/// </summary>
	[Serializable]
	public class MergeFieldCounterDaily : IMergeFieldCounter, IXmlSerializable
	{
		#region Field(s)

		private DateTime _lastUpdated;
		private long _startAt;
		private long _currValue;

		#endregion

		#region Constructor(s)

		public MergeFieldCounterDaily()
			: this(1)
		{
		}
		/// <summary>
		/// The first value returned is startAt, because GetNextValue pre-increments.
		/// </summary>
		public MergeFieldCounterDaily(Int32 startAt)
		{
			_startAt = startAt;
			_currValue = startAt - 1;
		}
		public MergeFieldCounterDaily(Int32 startAt, Int32 currValue)
		{
			_startAt = startAt;
			_currValue = currValue;
		}
		#endregion

		#region Public Property

		public long StartAt
		{
			get { return _startAt; }
			set { _startAt = value; }
		}
		public long CurrentValue
		{
			get { return _currValue; }
			set { _currValue = value; }
		}
		public DateTime LastUpdated
		{
			get { return _lastUpdated; }
			set { _lastUpdated = value; }
		}
		#endregion

		#region IMergeFieldCounter Members

		/// <summary>
		/// Gets the next counter value
		/// </summary>
		public long GetNextValue()
		{
			// The whole date is compared, so a counter last used on the same day number of an
			// earlier year also resets.
			if (_lastUpdated.Date != DateTime.Now.Date)
			{
				// After a reset the value goes back to one below StartAt and is then
				// incremented. With StartAt 1 the first number of the day is 1.
				_currValue = _startAt - 1;
			}
			_lastUpdated = DateTime.Now;
			return ++_currValue;
		}
		#endregion

		#region IXmlSerializable Members
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			XmlSerializationUtils.PopulateObject(reader, this);
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
			{
				xmlWriter.WriteElementString("StartAt", XmlConvert.ToString(StartAt));
				// The current value and the last-updated time are saved so a reload on the same day
				// continues the sequence.
				xmlWriter.WriteElementString("CurrentValue", XmlConvert.ToString(_currValue));
				xmlWriter.WriteElementString("LastUpdated", XmlConvert.ToString(_lastUpdated, XmlDateTimeSerializationMode.RoundtripKind));
			}
		}
		#endregion

	}

}
