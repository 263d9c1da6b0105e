using System;

using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>Who changed a record and when.</summary>
    [Serializable]
    public class UserModification : IUserModification
    {
        private IUser _user;
        private DateTime _date;

        /// <summary>A change made now (the admin wizards record their own edits this way).</summary>
        public UserModification(IUser user) : this(user, DateTime.Now)
        {
        }

        public UserModification(IUser user, DateTime date)
        {
            _user = user;
            _date = date;
        }

        public IUser User
        {
            get { return _user; }
        }

        public DateTime Date
        {
            get { return _date; }
        }
    }
}
