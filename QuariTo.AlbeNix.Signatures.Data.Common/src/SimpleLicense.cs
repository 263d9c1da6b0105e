using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Read-only copy of a licence, taken at construction, that needs no database access.
    /// </summary>
    [Serializable]
    public class SimpleLicense : ISimpleLicense
    {
        private string _serialNumber;
        private string _formattedSerialNumber;
        private bool _isValid;
        private LicenseCategoryEnum _category;
        private LicenseApplicationTypeEnum _application;
        private LicenseProductTypeEnum _type;
        private short _version;
        private int _userCount;
        private DateTime _expires;

        public SimpleLicense(ILicense license)
        {
            _serialNumber = license.SerialNumber;
            _formattedSerialNumber = license.FormattedSerialNumber;
            _isValid = license.IsValid;
            _category = license.Category;
            _application = license.Application;
            _type = license.Type;
            _version = license.Version;
            _userCount = license.UserCount;
            _expires = license.Expires;
        }

        public string SerialNumber { get { return _serialNumber; } }
        public string FormattedSerialNumber { get { return _formattedSerialNumber; } }
        public bool IsValid { get { return _isValid; } }
        public LicenseCategoryEnum Category { get { return _category; } }
        public LicenseApplicationTypeEnum Application { get { return _application; } }
        public LicenseProductTypeEnum Type { get { return _type; } }
        public short Version { get { return _version; } }
        public int UserCount { get { return _userCount; } }
        public DateTime Expires { get { return _expires; } }
    }
}
