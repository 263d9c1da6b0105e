using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// List of monitored users, matched by their e-mail AddressHash. Unlike RecipientList, Add here
    /// never checks for duplicates.
    /// </summary>
    [Serializable]
    public class AlbeNixUserList : IAlbeNixUserList, IDebugInformation
    {
        #region Fields
        private List<IAlbeNixUser> _items = null;

        #endregion


        #region Constructor
        public AlbeNixUserList()
        {
            _items = new List<IAlbeNixUser>();
        }

        public AlbeNixUserList(IEnumerable<IEmailAddress> emailAddresses)
            : this()
        {
            foreach (IEmailAddress ea in emailAddresses)
            {
                this.Add(new AlbeNixUser(ea));
            }
        }
        #endregion


        #region IAlbeNixUserList Members

        public IAlbeNixUser GetAt(int index)
        {
            return _items[index];
        }

        /// <summary>
        /// Returns the first user whose address hash matches. foundUser is null when there is no
        /// match.
        /// </summary>
        public bool TryGet(IEmailAddress emailAddress, out IAlbeNixUser foundUser)
        {
            foundUser = null;
            foreach (IAlbeNixUser user in _items)
            {
                if (user.EmailAddress.AddressHash == emailAddress.AddressHash)
                {
                    foundUser = user;
                    break;
                }
            }

            return (foundUser != null);
        }

        public bool Exists(IAlbeNixUser user)
        {
            foreach (IAlbeNixUser um in _items)
            {
                if (um.EmailAddress.AddressHash == user.EmailAddress.AddressHash)
                {
                    return true;
                }
            }
            return false;
        }

        public void Add(IAlbeNixUser user)
        {
            // No duplicate check, so the same address can appear more than once. Remove deletes
            // only the first copy.
            this._items.Add(user);
        }

        public void AddRange(IEnumerable<IAlbeNixUser> list)
        {
            foreach (IAlbeNixUser user in list)
            {
                Add(user);
            }
        }

        public void AddRange(IEnumerable<IEmailAddress> list)
        {
            foreach (IEmailAddress ea in list)
            {
                Add(new AlbeNixUser(ea));
            }
        }

        public void Remove(IAlbeNixUser user)
        {
            foreach (IAlbeNixUser um in _items)
            {
                if (um.EmailAddress.AddressHash == user.EmailAddress.AddressHash)
                {
                    // Returns at once, because going on with foreach over a changed List throws.
                    _items.Remove(um);
                    return;
                }
            }
        }

        public void Remove(IAlbeNixUserList userList)
        {
            foreach (IAlbeNixUser user in userList)
            {
                Remove(user);
            }
        }

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }
        #endregion


        #region IEnumerable<IAlbeNixUser> Members
        public IEnumerator<IAlbeNixUser> GetEnumerator()
        {
            return (IEnumerator<IAlbeNixUser>)this._items.GetEnumerator();
        }
        #endregion


        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._items.GetEnumerator();
        }
        #endregion

        #region IAlbeNixUserList Members


        /// <summary>
        /// A shallow copy: both lists share the same IAlbeNixUser instances.
        /// </summary>
        public IAlbeNixUserList Clone()
        {
            IAlbeNixUserList rval = new AlbeNixUserList();
            foreach (IAlbeNixUser item in this)
            {
                rval.Add(item);
            }

            return rval;
        }

        #endregion

        #region IAlbeNixUserList Members


        public void Clear()
        {
            this._items.Clear();
        }

        #endregion

        #region IAlbeNixUserList Members


        /// <summary>
        /// With excludeHidden set, users marked HideInHistory are left out. RecipientList.Add drops
        /// users who share an address, so the result can be shorter than this list.
        /// </summary>
        public IRecipientList ToRecipientList(bool excludeHidden)
        {
            IRecipientList rval = new RecipientList();
            foreach (IAlbeNixUser item in _items)
            {
                if (!excludeHidden || (excludeHidden && !item.HideInHistory))
                {
                    rval.Add(item.EmailAddress);
                }
            }

            return rval;
        }

        #endregion

        #region IAlbeNixUserList Members


        public IAlbeNixUserList Filter(AlbeNixUserStatusEnum status)
        {
            IAlbeNixUserList rval = new AlbeNixUserList();
            foreach(IAlbeNixUser item in _items)
            {
                if (item.Status == status)
                {
                    rval.Add(item);
                }
            }
            return rval;
        }

        #endregion

        #region IDebugInformation Members

        public string DumpObjectProperties()
        {
            StringBuilder rval = new StringBuilder();

            foreach (IAlbeNixUser user in this._items)
            {
                // Each user must implement IDebugInformation, otherwise the cast gives null and
                // the call throws NullReferenceException.
                rval.AppendLine((user as IDebugInformation).DumpObjectProperties());
            }

            return rval.ToString();
        }

        #endregion
    }
}
