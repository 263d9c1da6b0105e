/*
 * A stored license of one installation that can also hand back its simple form.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface ILicense : ITableRecord, ISimpleLicense
    {
        IInstallation Installation
        {
            get;
        }
        ISimpleLicense GetAsSimpleLicense();
    }
}
