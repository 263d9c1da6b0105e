using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// A list of e-mail addresses in insertion order. Two entries count as the same address when
    /// their AddressHash values are equal. Add and AddRange skip duplicates, but the constructors
    /// add every entry as given.
    /// </summary>
    [Serializable]
    public class RecipientList : IRecipientList
    {
        #region Fields

        private List<IEmailAddress> _items = null;

        #endregion

        #region Constructor
        public RecipientList()
        {
            _items = new List<IEmailAddress>();
        }

        /// <summary>
        /// Splits on commas only, so a display name that contains a comma is broken apart. Pieces
        /// without "@" are dropped, so "a@x, junk, b@y" gives two entries. A null or empty string
        /// gives an empty list.
        /// </summary>
        public RecipientList(string addressList)
            : this()
        {
            if (!string.IsNullOrEmpty(addressList))
            {
                foreach (string address in addressList.Split(','))
                {
                    string tmpAddress = address.Trim();

                    if (tmpAddress.Length > 0 && tmpAddress.Contains("@"))
                    {
                        this._items.Add(new EmailAddress(tmpAddress));
                    }
                }
            }
        }

        public RecipientList(IEnumerable<IEmailAddress> addressList)
            : this()
        {
            // Duplicates in the source are kept here, because this bypasses Add.
            this._items.AddRange(addressList);
        }

        public RecipientList(IEnumerable<string> addressList)
            : this()
        {
            foreach (string address in addressList)
            {
                // Every string is taken, with no trimming, "@" check or duplicate check.
                this._items.Add(new EmailAddress(address));
            }
        }
        
        #endregion

        #region IRecipientList Members

        public IEmailAddress GetAt(int index)
        {
            return _items[index];
        }

        public bool Exists(IEmailAddress emailAddress)
        {
            foreach (IEmailAddress te in _items)
            {
                // The match is by AddressHash alone, so the display name plays no part.
                if (te.AddressHash == emailAddress.AddressHash)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if at least one address of the other list is present. An empty argument gives
        /// false.
        /// </summary>
        public bool Exists(IRecipientList recipientList)
        {
            foreach (IEmailAddress ea in recipientList)
            {
                if (Exists(ea))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when every address in this list is in the other list, so an empty list always gives
        /// true. The name reads the other way round, so check the direction before reusing it.
        /// </summary>
        public bool AllExists(IRecipientList recipientList)
        {
            foreach (IEmailAddress ea in _items)
            {
                if (!recipientList.Exists(ea))
                {
                    return false;
                }
            }
            return true;
        }


        public void Add(IEmailAddress emailAddress)
        {
            if (!Exists(emailAddress))
            {
                _items.Add(emailAddress);
            }
        }

        public void AddRange(IEnumerable<IEmailAddress> emailAddresses)
        {
            foreach (IEmailAddress ea in emailAddresses)
            {
                Add(ea);
            }
        }

        public void Remove(IEmailAddress emailAddress)
        {
            foreach (IEmailAddress ea in _items)
            {
                if (ea.AddressHash == emailAddress.AddressHash)
                {
                    // Returns straight after removing, because going on with foreach over a
                    // changed List throws InvalidOperationException. Only the first match is
                    // removed.
                    _items.Remove(ea);
                    return;
                }
            }
        }

        public void Remove(IRecipientList recipients)
        {
            foreach (IEmailAddress ea in recipients)
            {
                Remove(ea);
            }
        }

        public void Clear()
        {
            _items.Clear();
        }

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Joins entries with "," and no space. With DisplayNameAndEmailAddress, an entry with no
        /// display name repeats its address as the name, for example "a@x" becomes "\"a@x\"
        /// &lt;a@x&gt;". A type value outside the three cases still adds the separator but no text.
        /// </summary>
        public string Format(RecipientListTypeEnum type)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IEmailAddress ea in _items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                switch (type)
                {
                    case RecipientListTypeEnum.DisplayNameAndEmailAddress:
                        if (string.IsNullOrEmpty(ea.DisplayName))
                        {
                            sb.Append(string.Format("\"{0}\" <{1}>", ea.Address, ea.Address));
                        }
                        else
                        {
                            sb.Append(string.Format("\"{0}\" <{1}>", ea.DisplayName, ea.Address));
                        }

                        break;
                    case RecipientListTypeEnum.EmailAddressOnly:
                        sb.Append(ea.Address);

                        break;
                    case RecipientListTypeEnum.DisplayNameOnly:
                        if (string.IsNullOrEmpty(ea.DisplayName))
                        {
                            sb.Append(ea.Address);
                        }
                        else
                        {
                            sb.Append(ea.DisplayName);
                        }
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// A shallow copy: the new list holds the same IEmailAddress instances. Going through Add
        /// also drops any duplicates that the constructors let in.
        /// </summary>
        public IRecipientList Clone()
        {
            IRecipientList p = new RecipientList();
            foreach (IEmailAddress ea in _items)
            {
                p.Add(ea);
            }
            return p;
        }

        public override string ToString()
        {
            return Format(RecipientListTypeEnum.DisplayNameAndEmailAddress);
        }

        #endregion

        #region IEnumerable<IEmailAddress> Members

        public IEnumerator<IEmailAddress> GetEnumerator()
        {
            return (IEnumerator<IEmailAddress>)this._items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._items.GetEnumerator();
        }
        #endregion
    }
}
