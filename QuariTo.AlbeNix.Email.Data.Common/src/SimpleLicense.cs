/*
 * Captures a read-only snapshot of a license. The constructor reads each property of an ILicense
 * once into private fields, and the ISimpleLicense getters return those stored values without
 * going back to the source. Because it is Serializable and has no setters, an instance keeps
 * showing the construction-time values even if the ILicense it came from later changes.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class SimpleLicense : ISimpleLicense
    {
        String _serialNumber;
        String _formattedSerialNumber;
        Boolean _isValid;
        LicenseCategoryEnum _category;
        LicenseApplicationTypeEnum _application;
        LicenseProductTypeEnum _type;
        Int16 _version;
        Int32 _userCount;
        DateTime _expires;

        /// <summary>
        /// The license argument is dereferenced at once, so it must not be null. Each of its
        /// getters is called exactly once here.
        /// </summary>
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

        #region ISimpleLicense Members

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
        }

        public string FormattedSerialNumber
        {
            get
            {
                return _formattedSerialNumber;
            }
        }

        /// <summary>
        /// The flag is returned as it was copied and is not checked again against Expires.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
        }

        public LicenseCategoryEnum Category
        {
            get
            {
                return _category;
            }
        }

        public LicenseApplicationTypeEnum Application
        {
            get
            {
                return _application;
            }
        }

        public LicenseProductTypeEnum Type
        {
            get
            {
                return _type;
            }
        }

        public short Version
        {
            get
            {
                return _version;
            }
        }

        public int UserCount
        {
            get
            {
                return _userCount;
            }
        }

        public DateTime Expires
        {
            get
            {
                return _expires;
            }
        }

        #endregion
    }
}
