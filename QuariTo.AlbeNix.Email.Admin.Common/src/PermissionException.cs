using System;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// This exception will be used in cases where an installation cannot be queried for some reason.
    /// This may be due to no permission to open the installation.
    /// </summary>
    public class PermissionException : Exception
    {
        /// <summary>
        /// Held only so a handler can tell which installation was refused; it may be null if the
        /// caller passed none.
        /// </summary>
        private IInstallation _installation;

        public PermissionException(IInstallation installation) : base()
        {
            this._installation = installation;
        }
        /// <summary>
        /// The error text becomes the exception Message through the base constructor.
        /// </summary>
        public PermissionException(IInstallation installation, string error) : base(error)
        {
            this._installation = installation;
        }

        public IInstallation Installation
        {
            get
            {
                return _installation;
            }
        }
    } // class PermissionException
}
