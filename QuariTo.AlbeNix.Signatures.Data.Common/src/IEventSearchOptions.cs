/*
 * Search criteria for events: simple or advanced mode, free text, a date range, and event type,
 * component and message filters held as strings.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IEventSearchOptions
    {
        EventSearchTypeEnum Type
        {
            get;
            set;
        }
        string FreeText
        {
            get;
            set;
        }
        DateTime DateFrom
        {
            get;
            set;
        }
        DateTime DateTo
        {
            get;
            set;
        }
        string EventType
        {
            get;
            set;
        }
        string Component
        {
            get;
            set;
        }
        string Message
        {
            get;
            set;
        }
    }
}
