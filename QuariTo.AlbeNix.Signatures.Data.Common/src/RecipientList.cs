/*
 * Keeps an ordered list of email addresses in which two entries count as the same when their
 * AddressHash values are equal. Add, AddRange and Clone skip an address already present, while the
 * constructors fill the list directly. Remove takes out the first entry with a matching hash.
 * Format joins entries with commas in one of three styles, and ToString uses the
 * display-name-and-address style.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.Common;
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    [Serializable]
    public class RecipientList : IRecipientList
    {
        #region members
        private List<IEmailAddress> _items;
        #endregion

        #region constructors
        public RecipientList()
        {
            _items = new List<IEmailAddress>();
        }
        public RecipientList(string addressList)
            : this()
        {
            if (!string.IsNullOrEmpty(addressList))
            {
                foreach (string s in addressList.Split(new char[] { ',' }))
                {
                    string working = s.Trim();
                    if (working.Length > 0 && working.Contains("@"))
                    {
                        _items.Add(new EmailAddress(working));
                    }
                }
            }
        }
        /// <summary>
        /// Copies the given addresses in order with no duplicate check; a null sequence makes
        /// AddRange throw.
        /// </summary>
        public RecipientList(IEnumerable<IEmailAddress> addressList)
            : this()
        {
            _items.AddRange(addressList);
        }
        /// <summary>
        /// Wraps every string as an EmailAddress with no "@" check, trimming or duplicate check,
        /// unlike the comma-string constructor.
        /// </summary>
        public RecipientList(IEnumerable<string> addressList)
            : this()
        {
            foreach (string s in addressList)
            {
                _items.Add(new EmailAddress(s));
            }
        }
        #endregion

        #region methods
        public IEmailAddress GetAt(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1.
            return _items[index];
        }

        /// <summary>
        /// A linear scan on AddressHash; whether two addresses count as equal depends entirely on
        /// how that hash is computed.
        /// </summary>
        public bool Exists(IEmailAddress emailAddress)
        {
            foreach (IEmailAddress loopEmailAddress in _items)
            {
                if (loopEmailAddress.AddressHash == emailAddress.AddressHash)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True as soon as any address of the other list is present; an empty other list gives
        /// false.
        /// </summary>
        public bool Exists(IRecipientList recipientList)
        {
            foreach (IEmailAddress emailAddress in recipientList)
            {
                if (Exists(emailAddress))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True only if every address of the other list is present; an empty other list gives true.
        /// </summary>
        public bool AllExists(IRecipientList recipientList)
        {
            foreach (IEmailAddress emailAddress in recipientList)
            {
                if (!(Exists(emailAddress)))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// A duplicate by AddressHash is dropped silently, so Count grows only for a new address.
        /// </summary>
        public void Add(IEmailAddress emailAddress)
        {
            if (!(Exists(emailAddress)))
            {
                _items.Add(emailAddress);
            }
        }
        /// <summary>
        /// Goes through Add, so duplicates are dropped both against the current entries and within
        /// the input itself.
        /// </summary>
        public void AddRange(IEnumerable<IEmailAddress> emailAddresses)
        {
            foreach (IEmailAddress emailAddress in emailAddresses)
            {
                Add(emailAddress);
            }
        }
        public void Remove(IEmailAddress emailAddress)
        {
            foreach (IEmailAddress loopEmailAddress in _items)
            {
                if (loopEmailAddress.AddressHash == emailAddress.AddressHash)
                {
                    _items.Remove(loopEmailAddress);
                    // Returning right after Remove keeps the foreach from advancing over a changed
                    // list, which would throw InvalidOperationException; only the first matching
                    // entry is removed.
                    return;
                }
            }
        }
        public void Remove(IRecipientList recipients)
        {
            foreach (IEmailAddress emailAddress in recipients)
            {
                Remove(emailAddress);
            }
        }
        public void Clear()
        {
            _items.Clear();
        }
        #endregion

        #region properties
        public int Count
        {
            get
            {
                return _items.Count;
            }
        }
        #endregion

        #region IFormattable
        public string Format(RecipientListTypeEnum type)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IEmailAddress emailAddress in _items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                switch (type)
                {
                    case RecipientListTypeEnum.DisplayNameAndEmailAddress:
                        if (string.IsNullOrEmpty(emailAddress.DisplayName))
                        {
                            sb.Append(string.Format("\"{0}\" <{1}>", emailAddress.Address, emailAddress.Address));
                        }
                        else
                        {
                            sb.Append(string.Format("\"{0}\" <{1}>", emailAddress.DisplayName, emailAddress.Address));
                        }
                        break;
                    case RecipientListTypeEnum.EmailAddressOnly:
                        sb.Append(emailAddress.Address);
                        break;
                    case RecipientListTypeEnum.DisplayNameOnly:
                        if (string.IsNullOrEmpty(emailAddress.DisplayName))
                        {
                            sb.Append(emailAddress.Address);
                        }
                        else
                        {
                            sb.Append(emailAddress.DisplayName);
                        }
                        break;
                }
            }
            return sb.ToString();
        }
        #endregion

        #region Clonable
        /// <summary>
        /// Builds a new list holding the same IEmailAddress instances, not copies. It goes through
        /// Add, so any duplicates held here are dropped.
        /// </summary>
        public IRecipientList Clone()
        {
            IRecipientList returnValue = new RecipientList();
            foreach (IEmailAddress emailAddress in _items)
            {
                returnValue.Add(emailAddress);
            }
            return returnValue;
        }
        #endregion
        public override string ToString()
        {
            return Format(RecipientListTypeEnum.DisplayNameAndEmailAddress);
        }

        #region IEnumerable<EmailAddress>
        /// <summary>
        /// Hands out the backing list's enumerator, so changing this list during a foreach over it
        /// throws.
        /// </summary>
        public IEnumerator<IEmailAddress> GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        #endregion

        #region IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        #endregion
    }
}
