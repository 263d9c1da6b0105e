/*
 * Serializable user record whose name is fixed at construction and exposes a case-insensitive
 * 32-bit hash of that name.
 */
using System;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    [Serializable]
    public class User : IUser
    {
        private string _name;
        public User(string name)
        {
            _name = name;
        }
        public string Name
        {
            get { return _name; }
        }
        public int Hash
        {
            // Lowercasing first gives names that differ only in case, such as "Ann" and "ANN", the
            // same hash; it is recomputed on every read.
            get { return StringUtils.GetHashCode32(_name.ToLower()); }
        }
    }
}
