using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// A licence serial number that is not five groups of five characters.
    /// </summary>
    [Serializable]
    public class InvalidSerialNumberException : Exception
    {
        public InvalidSerialNumberException(string serialNumber)
            : base(String.Format("Invalid serial number '{0}'", serialNumber)) { }
    }
}
