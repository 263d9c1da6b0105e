using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Administration console user tied to an installation.
    /// </summary>
    public interface IAdminUser : IUser, ITableRecord
    {
        IInstallation Installation { get; }

        bool IsAdministrator { get; set; }

        /// <summary>
        /// Full name and password come from IUser; only the address is declared here.
        /// </summary>
        IEmailAddress EmailAddress { get; set; } // full name, password inherited from IUser interface
    }
}
