/*
 * An immutable, serializable record of a command's id, status, progress value and optional
 * payload. It does not derive from EventArgs, and its values are fixed at construction.
 */
using System;

namespace QuariTo.Exchange.Sisa
{
	[Serializable]
	public class StatusEventArgs
	{
		private readonly Guid _id;
		private readonly double _progress;
		private readonly Status _status;
		private readonly object _data;

		public StatusEventArgs(Guid id, Status status, double progress, object data)
		{
			_id = id;
			_status = status;
			_progress = progress;
			_data = data;
		}

		public Guid ID
		{
			get { return _id; }
		}

		public double Progress
		{
			get { return _progress; }
		}

		public Status Status
		{
			get { return _status; }
		}

		public object Data
		{
			get
			{
				return _data;
			}
		}
	}
}
