/*
 * Event search criteria: Type picks simple free-text or advanced search, with a date range and
 * event type, component and message fields.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEventSearchOptions
    {
        EventSearchTypeEnum Type { get; set; }

        string FreeText { get; set; }

        DateTime DateFrom { get; set; }

        DateTime DateTo { get; set; }

        string EventType { get; set; }

        string Component { get; set; }

        string Message { get; set; }
    }
}
