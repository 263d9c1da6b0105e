/*
 * Permission record joining one admin user to one admin folder within an installation.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAdminPermission : ISimpleAdminPermission, ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Folder { get; }

        IAdminUser User { get; }
    }
}
