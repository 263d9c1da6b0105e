using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class MonitoringFolderItemAutoDeliver : IMonitoringFolderItemAutoDeliver
	{

		#region Field(s)

		private MonitoringFolderItemAutoDeliverEnum _type;
		private DateTime _date1;
		private DateTime _date2;

		#endregion

		#region Constructor(s)

		public MonitoringFolderItemAutoDeliver(string actionData)
		{
			// Expects a '|'-separated value whose second field holds a marker at index 1. A '>'
			// there means After with HHMM at index 2. Anything else means Between, with two HHMM
			// times at index 2 and index 6. For example, "x>0930" would mean after 09:30.
			string[] fields = actionData.Split('|');

			if (fields[1].Substring(1, 1).Equals(">"))
			{
				_type = MonitoringFolderItemAutoDeliverEnum.After;
				_date1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(fields[1].Substring(2, 2)), Convert.ToInt32(fields[1].Substring(4, 2)), 0);
				// After ignores Date2, so MinValue is used only as a filler.
				_date2 = DateTime.MinValue;
			}
			else
			{
				_type = MonitoringFolderItemAutoDeliverEnum.Between;
				_date1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(fields[1].Substring(2, 2)), Convert.ToInt32(fields[1].Substring(4, 2)), 0);
				_date2 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(fields[1].Substring(6, 2)), Convert.ToInt32(fields[1].Substring(8, 2)), 0);
			}
		}
		public MonitoringFolderItemAutoDeliver(MonitoringFolderItemAutoDeliverEnum type, DateTime date1, DateTime date2)
		{
			_type = type;
			_date1 = date1;
			_date2 = date2;

		}
		#endregion

		#region Public Property

		public MonitoringFolderItemAutoDeliverEnum Type
		{
			get { return _type; }
		}
		public DateTime Date1
		{
			get { return _date1; }
		}
		public DateTime Date2
		{
			get { return _date2; }
		}
		#endregion

		#region Public Method(s)

		public bool DeliverNow()
		{
			// Only the hour and minute are kept, moved to today's date, so the rule repeats every
			// day.
			DateTime dateActionStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _date1.Hour, _date1.Minute, 0);
			DateTime dateActionEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _date2.Hour, _date2.Minute, 0);
			switch (_type)
			{
				case MonitoringFolderItemAutoDeliverEnum.After:
					if (DateTime.Now > dateActionStart) return true;
					break;
				case MonitoringFolderItemAutoDeliverEnum.Between:
					// Both bounds are exclusive. If the end is earlier than the start, for example
					// 22:00–06:00, this never returns true.
					if (DateTime.Now > dateActionStart && DateTime.Now < dateActionEnd) return true;
					break;
			}
			return false;
		}
		#endregion


	}
}
