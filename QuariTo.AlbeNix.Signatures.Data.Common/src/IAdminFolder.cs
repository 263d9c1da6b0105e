/*
 * Describes a stored admin folder of one installation: a tree node with an optional Parent, an
 * editable name and description, a component name, a CreateSubFolder flag, and who created and
 * last changed it.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IAdminFolder : ITableRecord
    {
        IInstallation Installation
        {
            get;
        }
        IAdminFolder Parent
        {
            get;
        }
        string ComponentName
        {
            get;
        }
        string Name
        {
            get;
            set;
        }
        string Description
        {
            get;
            set;
        }
        bool CreateSubFolder
        {
            get;
        }
        IUserModification Created
        {
            get;
        }
        IUserModification LastModified
        {
            get;
        }
    }
}
