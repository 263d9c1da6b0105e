using System;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;

using PPEmail = QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// At most one LicensedUsers fork and one UnlicensedUsers fork are allowed. Rule forks are told
    /// apart by key, and each key may appear only once.
    /// </summary>
    [Serializable()]
    public class EmailMessageForkList : PPEmail.IEmailMessageForkList, IDebugInformation
    {
        private List<PPEmail.IEmailMessageFork> _items;
        
        public  EmailMessageForkList()
        {
            _items = new List<PPEmail.IEmailMessageFork>();
        }

        #region IEmailMessageForkList Members

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(PPEmail.IEmailMessageFork fork)
        {
            if (fork.Type == PPEmail.EmailMessageForkTypeEnum.UnlicensedUsers && Exists(PPEmail.EmailMessageForkTypeEnum.UnlicensedUsers)) 
                throw new NotSupportedException("Only one fork may be of type UnlicensedUsers");

            if (fork.Type == PPEmail.EmailMessageForkTypeEnum.LicensedUsers && Exists(PPEmail.EmailMessageForkTypeEnum.LicensedUsers)) 
                throw new NotSupportedException("Only one fork may be of type LicensedUsers");

            // Key uniqueness is checked against Rule forks only, using a case-sensitive
            // comparison.
            if (Exists(fork.Key)) throw new NotSupportedException(string.Format("Fork with key '{0}' already exists", fork.Key)); 

            _items.Add(fork);
        }

        public bool Exists(PPEmail.EmailMessageForkTypeEnum type)
        {
            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                if (fork.Type == type)
                {
                    return true;
                }
            }

            return false;
        }

        public bool Exists(string key)
        {
            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                if (fork.Type == PPEmail.EmailMessageForkTypeEnum.Rule && string.Compare(fork.Key, key) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public PPEmail.IEmailMessageFork Get(PPEmail.EmailMessageForkTypeEnum type)
        {
            // Only the licensed and unlicensed fork types are unique; Rule forks must be looked up
            // by key.
            if (type == PPEmail.EmailMessageForkTypeEnum.Rule) throw new NotSupportedException("type cannot be Rule");

            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                if (fork.Type == type)
                {
                    return fork;
                }
            }

            return null;
        }

        public PPEmail.IEmailMessageFork Get(string key)
        {
            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                if (fork.Type == PPEmail.EmailMessageForkTypeEnum.Rule && string.Compare(fork.Key, key) == 0)
                {
                    return fork;
                }
            }

            return null;
        }

        public PPEmail.IEmailMessageFork GetAt(int index)
        {
            return _items[index];
        }

        /// <summary>
        /// The new list holds the same fork objects, not copies, and is filled through Add, so the
        /// same uniqueness rules are checked again.
        /// </summary>
        public PPEmail.IEmailMessageForkList Clone()
        {
            PPEmail.IEmailMessageForkList list = new EmailMessageForkList();

            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                list.Add(fork);
            }

            return list;
        }

        #endregion
        #region IEnumerable<IEmailMessageFork> Members

        public IEnumerator<PPEmail.IEmailMessageFork> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region IEmailMessageForkListEx Members

        /// <summary>
        /// Each fork's content is deleted before the fork is removed from the list.
        /// </summary>
        public void RemoveForksWithNoRecipients()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if (_items[i].Recipients.Count == 0)
                {
                    _items[i].DeleteContent();

                    _items.RemoveAt(i);
                    // Stepping back keeps the index on the element that moved into the removed
                    // slot, so it is not skipped.
                    i--; // Jump back 1 step in list
                }
            }
        }

        public void DeleteAllContent()
        {
            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                fork.DeleteContent();
            }
        }

        #endregion

        #region IDebugInformation Members

        public string DumpObjectProperties()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                // Every fork is expected to implement IDebugInformation; one that does not would
                // give a null reference here.
                sb.AppendLine((fork as IDebugInformation).DumpObjectProperties());
            }

            return sb.ToString();
        }

        #endregion


        /// <summary>
        /// Calls ReloadParser on every fork.
        /// </summary>
        public void FreeParsers()
        {
            foreach (PPEmail.IEmailMessageFork fork in _items)
            {
                fork.ReloadParser();
            }
        }
    }
}
