using System;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Represents an event within the Event Log.
    /// </summary>
    public interface IEventEx : ITableRecord, IEventExWebSafe
    {
        /// <summary>
        /// Holds the installation id, not the installation object.
        /// </summary>
        int InstallationId { get; }

        /// <summary>
        /// Gets and sets the date and time the event occurred.
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Gets and sets the component that raised the event.
        /// </summary>
        AlbeNixComponentEnum Component { get; set; }

        /// <summary>
        /// Gets the friendly name of the component that raised the event. This name doesn't refer to a DB object name, but rather
        /// a name generated from other inform which more accurately refers to the actual object, like a dynamic update rather than
        /// *just* the dynamic updates folder.
        /// </summary>
        string ComponentDescription { get; }

        /// <summary>
        /// Gets and sets the type of the event. The more serious types, such as an error or a licensing message, appear
        /// with a red title; where as less serious events, for example the update was successful, a blue title.
        /// </summary>
        EventTypeEnum Type { get; set; }

        /// <summary>
        /// Gets the friendly name of the EventTypeEnum, and type of the Event.
        /// </summary>
        string TypeDescription { get; }

        /// <summary>
        /// Gets and sets the primary description of the event.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets and sets arbitrary data relating to the event. This is sometimes used to store important custom information
        /// relating to the event. eg. an email address or IP address that was blocked; the Guid of a job/message that failed.
        /// </summary>
        byte[] Data { get; set; }

        /// <summary>
        /// Gets the Guid of the DynamicUpdate.
        /// </summary>
        Guid DynamicUpdateGuid { get; }
    }
}
