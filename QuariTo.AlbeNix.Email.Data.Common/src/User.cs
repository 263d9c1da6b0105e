using System;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// A user known only by name, as recorded in the CUser / LMUser columns.
    /// </summary>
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
            get { return StringUtils.GetHashCode32(_name.ToLower()); }
        }
    }
}
