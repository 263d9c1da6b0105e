using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	#region MergeFieldCounterMonthly
	[Serializable]
	public class MergeFieldCounterMonthly : IMergeFieldCounter, IXmlSerializable
	{
		private DateTime _lastUpdated;
		private long _startAt;
		private long _currValue;

		public MergeFieldCounterMonthly() : this(1) { }
		public MergeFieldCounterMonthly(int startAt)
		{
			_startAt = startAt;
			_currValue = startAt;
		}

		public MergeFieldCounterMonthly(int startAt, int currValue)
		{
			_startAt = startAt;
			_currValue = currValue;
		}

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

		public long GetNextValue()
		{
			// A new instance, or one read from XML without LastUpdated, has the default DateTime,
			// so its first call always resets.
			if (_lastUpdated.Year != DateTime.Now.Year || _lastUpdated.Month != DateTime.Now.Month)
			{
				_currValue = _startAt - 1;
			}
			_lastUpdated = DateTime.Now;
			// The first value after a reset is StartAt: with StartAt 1 the month begins
			// at 1.
			return ++_currValue;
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

		/// <summary>
		/// _lastUpdated is written too, so after a round trip in the same month the next call
		/// continues the sequence.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteElementString("StartAt", XmlConvert.ToString(StartAt));
				xmlw.WriteElementString("CurrentValue", XmlConvert.ToString(_currValue));
				xmlw.WriteElementString("LastUpdated", XmlConvert.ToString(_lastUpdated, XmlDateTimeSerializationMode.RoundtripKind));
			}
		}

		#endregion
	}
	#endregion

	#region MergeFieldCounterYearly
	[Serializable]
	public class MergeFieldCounterYearly : IMergeFieldCounter, IXmlSerializable
	{
		private DateTime _lastUpdated;
		private long _startAt;
		private long _currValue;

		public MergeFieldCounterYearly() : this(1) { }
		public MergeFieldCounterYearly(int startAt)
		{
			_startAt = startAt;
			_currValue = startAt;
		}

		public MergeFieldCounterYearly(int startAt, int currValue)
		{
			_startAt = startAt;
			_currValue = currValue;
		}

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

		public long GetNextValue()
		{
			if (_lastUpdated.Year != DateTime.Now.Year)
			{
				_currValue = _startAt - 1;
			}
			_lastUpdated = DateTime.Now;
			// With StartAt 1 the first value of the year is 1.
			return ++_currValue;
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

		/// <summary>
		/// As in the monthly counter, _lastUpdated is written and the next call after loading in
		/// the same year continues.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteElementString("StartAt", XmlConvert.ToString(StartAt));
				xmlw.WriteElementString("CurrentValue", XmlConvert.ToString(_currValue));
				xmlw.WriteElementString("LastUpdated", XmlConvert.ToString(_lastUpdated, XmlDateTimeSerializationMode.RoundtripKind));
			}
		}

		#endregion
	}
	#endregion
}
