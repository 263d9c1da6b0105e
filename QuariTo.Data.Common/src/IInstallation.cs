/*
 * Describes an installation record: its computer, name, description, GUID and culture, who created
 * and last changed it, plus the ITableRecord flags.
 */
using System;
using QuariTo.Common;
using System.Globalization;

namespace QuariTo.Data.Common
{
    public interface IInstallation : ITableRecord
    {
        IComputer Computer { get; }
        string Name { get; }
        string Description { get; }
        Guid Guid { get; }
        CultureInfo Culture { get; }
        IUserModification Created { get; }
        IUserModification LastModified { get; }
    }
}
