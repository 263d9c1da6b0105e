/*
 * Plain exception type, with a parameterless constructor and one that passes its message to the
 * base Exception.
 */
using System;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class NotConnectedException : Exception
    {
        #region Constructors

        public NotConnectedException()
        {
        }


        public NotConnectedException(string error)
            : base(error)
        {
        }

        #endregion
    }
}
