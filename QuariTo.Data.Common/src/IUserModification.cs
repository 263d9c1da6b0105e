/*
 * Pairs a user with the date of a change.
 */
using System;
using QuariTo.Common;

namespace QuariTo.Data.Common
{
    public interface IUserModification
    {
        IUser User { get; }
        DateTime Date { get; }
    }
}
