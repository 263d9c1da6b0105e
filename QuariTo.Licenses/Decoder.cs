using System;
using System.Collections;

namespace QuariTo.Licenses
{
    /// <summary>
    /// Decodes product serial numbers into the licence they grant: application code, licence
    /// type, user count, expiry and product version. A serial is only accepted once its signature
    /// has been verified against the maker's key; that key and the signed serial format are not
    /// part of this code base, so no serial can be verified here and every one is rejected
    /// (IsValid false, no application), and the products run unlicensed or in evaluation as their
    /// own code decides.
    /// </summary>
    public class Decoder
    {
        private bool _isValid;
        private string _application = "";
        private string _type = "";
        private int _userCount;
        private DateTime _expires = DateTime.MinValue;
        private short _version;

        /// <param name="serials">serial numbers (strings) to decode; the first valid one counts</param>
        /// <param name="version">major product version the serial must be issued for</param>
        public Decoder(ArrayList serials, short version)
            : this(serials, version, DateTime.MinValue)
        {
        }

        /// <param name="stamp">installation date; evaluation serials expire relative to it</param>
        public Decoder(ArrayList serials, short version, DateTime stamp)
        {
            if (serials == null)
                return;
            foreach (object serial in serials)
            {
                string s = serial == null ? null : serial.ToString().Trim();
                if (!String.IsNullOrEmpty(s) && Verify(s, version, stamp))
                    break;
            }
        }

        /// <summary>
        /// Checks the serial's signature and, when it holds, fills the licence fields. With no
        /// verification key available, no serial passes.
        /// </summary>
        private bool Verify(string serial, short version, DateTime stamp)
        {
            return false;
        }

        public bool IsValid { get { return _isValid; } }

        /// <summary>Application code of the licence (e.g. "ARA"), empty when none was decoded.</summary>
        public string Application { get { return _application; } }

        /// <summary>Licence type code (e.g. "A" for evaluation), empty when none was decoded.</summary>
        public string Type { get { return _type; } }

        public int UserCount { get { return _userCount; } }

        public DateTime Expires { get { return _expires; } }

        public short Version { get { return _version; } }
    }
}
