/*
 * Holds the criteria for searching monitoring folders: a search kind, an optional folder id with a
 * flag for including subfolders, free text, a date range, and separate filters for the From, To,
 * Cc, Subject, Attachments and Rules fields. It is a plain mutable settings object; each property
 * only reads or writes its own field.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class MonitoringFolderSearchOptions : IMonitoringFolderSearchOptions
	{
		private MonitoringFolderSearchTypeEnum _type;
		private int? _monitoringFolderId;
		private bool _searchSubFolders;

		private string _freeText;
		private DateTime _dateFrom;
		private DateTime _dateTo;

		private string _from;
		private string _to;
		private string _cc;
		private string _subject;
		private string _attachments;
		private string _rules;

		/// <summary>
		/// Defaults to a Simple search with no folder id, subfolders excluded, every text filter
		/// null, and a date range from DateTime.MinValue to DateTime.MaxValue.
		/// </summary>
		public MonitoringFolderSearchOptions()
		{
			_type = MonitoringFolderSearchTypeEnum.Simple;
			_monitoringFolderId = null;
			_searchSubFolders = false;

			_freeText = null;
			_dateFrom = DateTime.MinValue;
			_dateTo = DateTime.MaxValue;

			_from = null;
			_to = null;
			_cc = null;
			_subject = null;
			_attachments = null;
			_rules = null;
		}

		public MonitoringFolderSearchTypeEnum Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Nullable, so a search with no folder chosen can be told apart from any actual id.
		/// </summary>
		public int? MonitoringFolderId
		{
			get { return _monitoringFolderId; }
			set { _monitoringFolderId = value; }
		}

		public bool SearchSubFolders
		{
			get { return _searchSubFolders; }
			set { _searchSubFolders = value; }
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

		public string From
		{
			get { return _from; }
			set { _from = value; }
		}

		public string To
		{
			get { return _to; }
			set { _to = value; }
		}

		public string Cc
		{
			get { return _cc; }
			set { _cc = value; }
		}

		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}

		public string Attachments
		{
			get { return _attachments; }
			set { _attachments = value; }
		}

		public string Rules
		{
			get { return _rules; }
			set { _rules = value; }
		}
	}
}
