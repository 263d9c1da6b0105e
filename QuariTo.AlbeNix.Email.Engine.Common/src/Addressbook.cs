/*
 * Holds four address-book flags for one address. The constructor fixes them and the properties
 * have no setters, so an instance never changes after creation. DumpObjectProperties hands the
 * instance and its own type to a shared helper that builds the debug text.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    [Serializable]
    public class Addressbook : IAddressBook, IDebugInformation
    {
        private bool _antiSpamBypass;
        private bool _safeSender;
        private bool _safeRecipient;
        private bool _isAddressbook;

        /// <summary>
        /// Arguments follow the same order as the properties. All four are plain bools, so swapping
        /// two of them still compiles without any warning.
        /// </summary>
        public Addressbook(bool antiSpamBypass, bool safeSender, bool safeRecipient, bool isAddressbook)
        {
            _antiSpamBypass = antiSpamBypass;
            _safeSender = safeSender;
            _safeRecipient = safeRecipient;
            _isAddressbook = isAddressbook;

        }

        #region IAddressBook Members

        public bool AntiSpamBypass
        {
            get { return _antiSpamBypass; }
        }

        public bool SafeSender
        {
            get { return _safeSender; }
        }

        public bool SafeRecipient
        {
            get { return _safeRecipient; }
        }

        public bool IsAddressbook
        {
            get { return _isAddressbook; }
        }
        #endregion

        #region IDebugInformation Members

        public string DumpObjectProperties()
        {
            return QuariTo.Common.DebugInformation.DumpObjectProperties(this, typeof(Addressbook));
        }

        #endregion
    }
}
