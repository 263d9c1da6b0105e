/*
 * Holds the criteria for a history search as a mutable, serializable set of values behind
 * IHistorySearchOptions: a search type, free text, a date window, and sender, recipient, subject,
 * action and category strings. The constructor gives every criterion a default value, and each
 * property reads or writes one private field with no checks. Callers set only the criteria they
 * need.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class HistorySearchOptions : IHistorySearchOptions
    {
        HistorySearchTypeEnum _type;
        String _freeText;
        DateTime _dateFrom;
        DateTime _dateTo;
        String _sender;
        String _recipents;
        String _subject;
        String _action;
        String _category;

        /// <summary>
        /// Defaults are search type Simple, every text criterion null, and a date window from
        /// DateTime.MinValue to DateTime.MaxValue, so an untouched instance's window spans the
        /// whole DateTime range.
        /// </summary>
        public HistorySearchOptions()
        {
            _type = HistorySearchTypeEnum.Simple;
            _freeText = null;
            _dateFrom = DateTime.MinValue;
            _dateTo = DateTime.MaxValue;
            _sender = null;
            _recipents = null;
            _subject = null;
            _action = null;
            _category = null;
        }
        
        #region IHistorySearchOptions Members

        public HistorySearchTypeEnum Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string FreeText
        {
            get
            {
                return _freeText;
            }
            set
            {
                _freeText = value;
            }
        }

        /// <summary>
        /// Nothing ties DateFrom to DateTo, so a caller can set a window where DateFrom is later
        /// than DateTo.
        /// </summary>
        public DateTime DateFrom
        {
            get
            {
                return _dateFrom;
            }
            set
            {
                _dateFrom = value;
            }
        }

        public DateTime DateTo
        {
            get
            {
                return _dateTo;
            }
            set
            {
                _dateTo = value;
            }
        }

        public string Sender
        {
            get
            {
                return _sender;
            }
            set
            {
                _sender = value;
            }
        }

        /// <summary>
        /// Recipient is backed by the _recipents field; the different spelling still refers to this
        /// one value.
        /// </summary>
        public string Recipient
        {
            get
            {
                return _recipents;
            }
            set
            {
                _recipents = value;
            }
        }

        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }

        public string Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }

        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        #endregion
    }
}
