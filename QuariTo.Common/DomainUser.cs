using System;

namespace QuariTo.Common
{
    public interface IDomainUser : IUser
    {
        string Domain { get; }
        string User { get; }
    }

    /// <summary>
    /// A Windows account given as "DOMAIN\user" or "user@domain"; Name is always "DOMAIN\user".
    /// </summary>
    [Serializable]
    public class DomainUser : IDomainUser
    {
        private string _domain = "";
        private string _user = "";

        public DomainUser(string name)
        {
            name = (name ?? "").Trim();
            int i = name.IndexOf('\\');
            if (i >= 0)
            {
                _domain = name.Substring(0, i);
                _user = name.Substring(i + 1);
            }
            else if ((i = name.LastIndexOf('@')) >= 0)
            {
                _user = name.Substring(0, i);
                _domain = name.Substring(i + 1);
            }
            else _user = name;
        }

        public string Domain { get { return _domain; } }
        public string User { get { return _user; } }
        public string Name { get { return _domain.Length == 0 ? _user : _domain + "\\" + _user; } }

        /// <summary>Case-insensitive hash of Name.</summary>
        public int Hash { get { return StringUtils.GetHashCode32(Name.ToLower()); } }

        public override string ToString()
        {
            return Name;
        }
    }
}
