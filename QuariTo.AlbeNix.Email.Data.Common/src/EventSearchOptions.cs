/*
 * Holds the criteria for an event search: a search kind, free text, a date range, and separate
 * event type, component and message filters. It is a plain mutable settings object; each property
 * reads or writes its own field and does no checking.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class EventSearchOptions : IEventSearchOptions
	{
		private EventSearchTypeEnum _type;
		private string _freeText;
		private DateTime _dateFrom;
		private DateTime _dateTo;

		private string _eventType;
		private string _component;
		private string _message;

		/// <summary>
		/// Defaults to a Simple search with every text filter null and a date range from
		/// DateTime.MinValue to DateTime.MaxValue, which covers every DateTime value.
		/// </summary>
		public EventSearchOptions()
		{
			_type = EventSearchTypeEnum.Simple;
			_freeText = null;
			_dateFrom = DateTime.MinValue;
			_dateTo = DateTime.MaxValue;

			_eventType = null;
			_component = null;
			_message = null;
		}

		public EventSearchTypeEnum Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string FreeText
		{
			get { return _freeText; }
			set { _freeText = value; }
		}

		public DateTime DateFrom
		{
			get { return _dateFrom; }
			set { _dateFrom = value; }
		}

		public DateTime DateTo
		{
			get { return _dateTo; }
			set { _dateTo = value; }
		}

		public string EventType
		{
			get { return _eventType; }
			set { _eventType = value; }
		}

		public string Component
		{
			get { return _component; }
			set { _component = value; }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}
	}
}
