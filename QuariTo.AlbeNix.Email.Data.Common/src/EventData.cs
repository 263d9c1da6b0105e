/*
 * Immutable holder of an event's type together with an email address and an IP address, all fixed
 * by the constructor and exposed through read-only properties.
 */
using System;
using System.Net;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class EventData : IEventData
    {
        private EventDataTypeEnum _type;
        private EmailAddress _emailAddress;
        private IPAddress _ipAddress;

        /// <summary>
        /// No argument is checked, so null addresses are stored as given.
        /// </summary>
        public EventData(EventDataTypeEnum type, EmailAddress emailAddress, IPAddress ipAddress)
        {
            _type = type;
            _emailAddress = emailAddress;
            _ipAddress = ipAddress;
        }

        public EventDataTypeEnum Type { get { return _type; } }
        public EmailAddress EmailAddress { get { return _emailAddress; } }
        public IPAddress IpAddress { get { return _ipAddress; } }
    }
}
