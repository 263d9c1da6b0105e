/*
 * Office 365 component options with a read-only service Uri.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IOffice365Options : IComponentOptions
    {
        Uri Uri
        {
            get;
        }
    }
}
