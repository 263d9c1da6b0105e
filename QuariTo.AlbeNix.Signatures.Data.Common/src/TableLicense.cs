/*
 * Gives typed, per-installation access to the rows of the Licenses table and answers licensing
 * questions from them. Rows become nested License objects through ToObject. The Licenses property
 * keeps those objects in the inherited Objects cache until AddLicense, DeleteLicense or a forced
 * flush in the constructor clears it. Each License decodes its serial number lazily, on the first
 * read of a decoded property, using the Licenses Decoder and a stamp read from the installation
 * computer's remote registry. The query members filter ProductLicenses by application bits and
 * validity, and turn a component into its bit through GetLicenseApplicationType.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Licenses;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.Registry;
using Decoder = QuariTo.Licenses.Decoder;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// A table class giving access to the AlbeNix license records
    /// </summary>
    [Serializable]
    public class TableLicense : BaseTable
    {
        // ********************************************************************
        // ****************************** Classes *****************************
        // ********************************************************************

        /// <summary>
        /// A class to abstract a license record
        /// </summary>
        public class License : ILicense, ITableRecord, ISimpleLicense
        {
            private IInstallation _installation;
            private int _id;
            private string _serialNumber;
            private IUserModification _created;
            private IUserModification _lastModified;

            /// <summary>
            /// Marks that decoding has started; until then the decoded fields below keep the
            /// defaults set in the constructor.
            /// </summary>
            private bool _licenseDecoded;
            private bool _isValid = false;
            private LicenseApplicationTypeEnum _application;
            private LicenseProductTypeEnum _type;
            private Int16 _version;
            private int _userCount;
            private DateTime _expires;
            /// <summary>
            /// The three record flags are not set by the constructor, so they stay false until a
            /// caller sets them.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            public License(IInstallation installation, int id, string serialNumber, IUserModification created, IUserModification lastModified)
            {
                // Dashes are only separators, and the serial must hold exactly 25 other
                // characters: "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE" passes, while a 24-character value
                // throws before any field is set.
                if (serialNumber.Replace("-", "").Length != 25)
                {
                    throw new InvalidSerialNumberException(serialNumber);
                }

                _installation = installation;
                _id = id;
                // The serial is kept without dashes, so comparisons and FormattedSerialNumber work
                // on the bare 25 characters.
                _serialNumber = serialNumber.Replace("-", "");
                _created = created;
                _lastModified = lastModified;

                // These are the values reported until DecodeLicense runs: IsValid is false,
                // Application is UNK and Expires is the earliest date the current culture's
                // calendar supports.
                _licenseDecoded = false;
                _isValid = false;
                _application = LicenseApplicationTypeEnum.UNK;
                _type = LicenseProductTypeEnum.A;
                _version = 0;
                _userCount = 0;
                _expires = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            }

            /// <summary>
            /// Installation belonging to this license
            /// </summary>
            public IInstallation Installation
            {
                get { return _installation; }
            }

            /// <summary>
            /// Unique record ID
            /// </summary>
            public int Id
            {
                get { return _id; }
            }

            /// <summary>
            /// License serial number
            /// </summary>
            public string SerialNumber
            {
                get { return _serialNumber; }
            }

            /// <summary>
            /// Formatted license serial number
            /// </summary>
            public string FormattedSerialNumber
            {
                // Splits the bare serial into five groups of five at offsets 0, 5, 10, 15 and 20,
                // which relies on the 25-character rule enforced in the constructor.
                get { return String.Format("{0}-{1}-{2}-{3}-{4}", _serialNumber.Substring(0, 5), _serialNumber.Substring(5, 5), _serialNumber.Substring(10, 5), _serialNumber.Substring(15, 5), _serialNumber.Substring(20, 5)); }
            }

            /// <summary>
            /// Is this a valid license?
            /// </summary>
            public bool IsValid
            {
                get
                {
                    // Each decoded getter calls DecodeLicense first; only the first such read does
                    // the registry access and decoding, and later reads return the stored fields.
                    DecodeLicense();
                    return _isValid;
                }
            }

            /// <summary>
            /// Product or add-on license
            /// </summary>
            public LicenseCategoryEnum Category
            {
                get
                {
                    DecodeLicense();

                    return LicenseCategoryEnum.Product;
                }
            }

            /// <summary>
            /// License application type
            /// </summary>
            public LicenseApplicationTypeEnum Application
            {
                get
                {
                    DecodeLicense();

                    return _application;
                }
            }

            /// <summary>
            /// License product type
            /// </summary>
            public LicenseProductTypeEnum Type
            {
                get
                {
                    DecodeLicense();

                    return _type;
                }
            }

            /// <summary>
            /// License upgrade version number
            /// </summary>
            public Int16 Version
            {
                get
                {
                    DecodeLicense();

                    return _version;
                }
            }

            /// <summary>
            /// Nuumber of users allowed, in the case of a hardware add-on license, it is the number of days
            /// </summary>
            public int UserCount
            {
                get
                {
                    DecodeLicense();

                    return (int)_userCount;
                }
            }

            /// <summary>
            /// Expiry date of this license
            /// </summary>
            public DateTime Expires
            {
                get
                {
                    DecodeLicense();

                    return _expires;
                }
            }

            /// <summary>
            /// Info about when this license was created
            /// </summary>
            public IUserModification Created
            {
                get { return _created; }
            }

            /// <summary>
            /// Info about when this license was last modified
            /// </summary>
            public IUserModification LastModified
            {
                get { return _lastModified; }
            }

            private void DecodeLicense()
            {
                if (_licenseDecoded)
                {
                    // only call this method once
                    return;
                }

                // The flag is set before decoding, not after, so the read of Category inside the
                // switch below re-enters this method and returns at once instead of recursing; it
                // also means a failed decode is never retried for this object.
                _licenseDecoded = true;

                try
                {
                    // The Decoder takes a list of serial numbers, so the single serial is wrapped
                    // in one.
                    System.Collections.ArrayList sn = new System.Collections.ArrayList();
                    sn.Add(_serialNumber);

                    // The decoder also gets the configured product version and the installation
                    // date, and reading that date opens a remote registry connection.
                    Decoder d = new Decoder(sn, CommonSettings.Default.AlbeNixVersion, InstallationDate);

                    _isValid = d.IsValid;
                    // Enum.Parse throws when the decoder's string is not a member name; the catch
                    // below then marks the license invalid, and fields assigned before the failure
                    // keep their values.
                    _application = (LicenseApplicationTypeEnum)Enum.Parse(typeof(LicenseApplicationTypeEnum), d.Application);
                    _type = (LicenseProductTypeEnum)Enum.Parse(typeof(LicenseProductTypeEnum), d.Type);
                    _version = d.Version;

                    switch (Category)
                    {
                        // Add-on licenses report -1 users. Type A takes the decoder's expiry; any
                        // other type uses the decoder's user count as days after the constant base
                        // date, so a count of 30 gives an expiry 30 days after it.
                        case (LicenseCategoryEnum.AddOn):

                            _userCount = -1;

                            if (_type == LicenseProductTypeEnum.A)
                            {
                                _expires = d.Expires;
                            }
                            else
                            {
                                _expires = (new DateTime(2001, 12, 11)).AddDays(d.UserCount);
                            }
                            break;
                        // Product licenses take the user count and expiry straight from the
                        // decoder.
                        default:
                            _userCount = d.UserCount;
                            _expires = d.Expires;
                            break;
                    }

                    // A license the decoder accepts is still invalid once its expiry has passed:
                    // an expiry of yesterday gives false.
                    _isValid = d.IsValid && (_expires >= DateTime.Now);
                }

                catch
                {
                    // Any failure here, including the registry connection or the enum parsing,
                    // leaves the license invalid.
                    _isValid = false;
                }
            }

            private DateTime InstallationDate
            {
                get
                {
                    // Connects to the installation's computer, using the UseNetSecurity setting,
                    // and reads the stamp stored under the product type name; the using block
                    // disposes of the connection once the stamp has been read.
                    using (IRemoteRegistryAccess remote = RemoteRegistryAccess.Connect(_installation.Computer, CommonSettings.Default.UseNetSecurity))
                    {
                        DateTime stamp = remote.GetStamp(CommonSettings.Default.ProductTypeName);

                        return stamp;
                    }
                }
            }

            /// <summary>
            /// Returns license as a simple license... not requiring database access.
            /// </summary>
            public ISimpleLicense GetAsSimpleLicense()
            {
                return new SimpleLicense(this);
            }

            /// <summary>
            /// Indicates whether this is a new record
            /// </summary>
            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            /// <summary>
            /// Indicates the record has changed
            /// </summary>
            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            /// <summary>
            /// Delete the record
            /// </summary>
            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }
        }
        // ********************************************************************
        // ******************************* Operators **************************
        // ********************************************************************
        private const string constTableName = "Licenses";

        public TableLicense(IInstallation installation, String pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableLicense(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="installation"></param>
        /// <param name="dsm"></param>
        public TableLicense(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
            // check for forced license check based on typical methods of updating licenses manually
            if (RegistryAccess.GetLMValue(installation.Computer.ProductType, "ForceLicenseCheck", false))
            {
                // The flag is reset to "0" before the flush, so only the first table built after
                // it was set calls FlushObjectCache.
                RegistryAccess.SetLMValue(installation.Computer.ProductType, "ForceLicenseCheck", "0");

                FlushObjectCache();
            }
        }

        // ********************************************************************
        // ****************************** Methods *****************************
        // ********************************************************************

        // add a new record to the license table
        public ILicense AddLicense(IUser user, string serialNumber)
        {
            // gety rid of the cache
            Objects = null;

            Dictionary<string, object> newRow = new Dictionary<string, object>();

            // The row is tied to the current installation. The serial is stored without dashes,
            // matching the form the License constructor keeps, and the created and last-modified
            // fields both get the current user and time.
            newRow["InstallationId"] = CurrentInstallation.Id;
            newRow["Serial"] = serialNumber.Replace("-", "");
            newRow["CDate"] = DateTime.Now;
            newRow["CUser"] = user.Name;
            newRow["LMDate"] = DateTime.Now;
            newRow["LMUser"] = user.Name;

            // AddRow returns the new id, or null when no record was created; in that case this
            // method throws.
            int? id = AddRow(newRow);

            if (!id.HasValue)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }

            // The new row is read back, so the result is built by ToObject like every cached
            // license.
            return GetLicenseByID(id.Value);
        }

        // delete a record from the license table
        public bool DeleteLicense(ILicense license)
        {
            // gety rid of the cache
            Objects = null;

            // call the inherited object to do the work
            return DeleteRow(license.Id);
        }

        /// <summary>
        /// Deletes all licenses that are assigned to this product
        /// </summary>
        public void DeleteAllProductLicenses()
        {
            // The list is taken once, before any deletion. Each DeleteLicense clears the cache,
            // but the loop walks this list, so every product license present at the start is
            // deleted.
            List<ILicense> licenses = ProductLicenses;

            foreach (ILicense license in licenses)
            {
                DeleteLicense(license);
            }
        }

        // returns true if a license with the given serial number already exists in the table
        public bool LicenseExists(string serialNumber)
        {
            // Dashes are removed and the comparison ignores case, so "abcde-fghij-…" matches a
            // stored "ABCDEFGHIJ…".
            serialNumber = serialNumber.Replace("-", "");

            foreach (ILicense license in Licenses)
            {
                if (String.Compare(license.SerialNumber, serialNumber, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        // returns the license with the specified ID, or null if none exists
        public ILicense GetLicenseByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);

            // When GetByID finds no row, null is returned and no License is built.
            return (row != null) ? ToObject(row) : null;
        }

        /// <summary>
        /// Returns a collection of all product serial numbers
        /// </summary>
        public List<string> ProductSerialNumbers
        {
            get
            {
                List<string> serialNumberMap = new List<string>();

                foreach (ILicense license in ProductLicenses)
                {
                    serialNumberMap.Add(license.SerialNumber);
                }

                return serialNumberMap;
            }
        }

        /// <summary>
        /// Serial number collection
        /// </summary>
        public List<string> SerialNumbers
        {
            get
            {
                // Includes every license of the current installation, whatever its category or
                // validity.
                List<string> ret = new List<string>();

                foreach (ILicense license in Licenses)
                {
                    ret.Add(license.SerialNumber);
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns a collection of licenses matching the application type specified
        /// </summary>
        /// <param name="applicationType"></param>
        /// <returns></returns>
        public List<ILicense> GetLicensesByApplicationType(LicenseApplicationTypeEnum applicationType)
        {
            List<ILicense> licenses = new List<ILicense>();

            foreach (ILicense license in Licenses)
            {
                // This is an exact match, unlike the bitwise tests below, so a license whose
                // Application combines several bits does not match a single bit here.
                if (license.Application == applicationType)
                {
                    licenses.Add(license);
                }
            }

            return licenses;
        }

        /// <summary>
        /// Returns only product licenses
        /// </summary>
        public List<ILicense> ProductLicenses
        {
            get
            {
                List<ILicense> productLicenses = new List<ILicense>();

                // Reading Category decodes each license on first use.
                foreach (ILicense license in Licenses)
                {
                    if (license.Category == LicenseCategoryEnum.Product)
                    {
                        productLicenses.Add(license);
                    }
                }

                return productLicenses;
            }
        }

        /// <summary>
        /// Returns the time of the latest product license to expire
        /// </summary>
        public DateTime ProductLicenseExpires
        {
            get
            {
                // Takes the latest expiry over product licenses whether or not they are valid, and
                // returns the calendar's earliest supported date when there are none.
                DateTime expiry = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;

                foreach (ILicense license in ProductLicenses)
                {
                    if (license.Expires > expiry)
                    {
                        expiry = license.Expires;
                    }
                }

                return expiry;
            }
        }

        /// <summary>
        /// Returns only add-on licenses
        /// </summary>
        public List<ILicense> AddOnLicenses
        {
            get
            {
                List<ILicense> addOnLicenses = new List<ILicense>();

                foreach (ILicense license in Licenses)
                {
                    if (license.Category == LicenseCategoryEnum.AddOn)
                    {
                        addOnLicenses.Add(license);
                    }
                }

                return addOnLicenses;
            }
        }

        /// <summary>
        /// License product type (Returns LicenseProductType.A if none specified)
        /// </summary>
        public LicenseProductTypeEnum ProductType
        {
            get
            {
                // Only the first product license, in Licenses order, decides the type.
                return (ProductLicenses.Count > 0) ? ProductLicenses[0].Type : LicenseProductTypeEnum.A;
            }
        }

        /// <summary>
        /// Does a valid product license exist?
        /// </summary>
        public bool HasProductLicense
        {
            get
            {
                if (ProductLicenses.Count == 0)
                {
                    return false;
                }

                // UNK is the constructor's default, so a first product license whose decode never
                // set the application counts as no license; later product licenses are not
                // consulted.
                if (ProductLicenses[0].Application == LicenseApplicationTypeEnum.UNK)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Does a valid enterprise license exist?
        /// </summary>
        public bool HasEnterpriseLicense
        {
            get
            {
                foreach (ILicense license in ProductLicenses)
                {
                    // One valid product license with the POS application is enough, and the
                    // component checks below then return true for every component.
                    if (license.Application == LicenseApplicationTypeEnum.POS && license.IsValid)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Does a valid license exist for the specified component?
        /// </summary>
        public bool LicenseExists(AlbeNixComponentEnum component)
        {
            // The enterprise check comes before the mapping, so a component that
            // GetLicenseApplicationType rejects still returns true here when an enterprise license
            // exists.
            if (HasEnterpriseLicense)
            {
                return true;
            }

            LicenseApplicationTypeEnum applicationType = GetLicenseApplicationType(component);

            foreach (ILicense license in ProductLicenses)
            {
                // A license covers the component when its Application shares any bit with the
                // component's bit; a license holding both PEX and PGA matches POEXECA and
                // POATTACH.
                if ((license.Application & applicationType) > 0 && license.IsValid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does a license, valid or expired, exist for the specified component?
        /// </summary>
        public bool ExpiredLicenseExists(AlbeNixComponentEnum component)
        {
            if (HasEnterpriseLicense)
            {
                return true;
            }

            LicenseApplicationTypeEnum applicationType = GetLicenseApplicationType(component);

            foreach (ILicense license in ProductLicenses)
            {
                // This is the same bit test without IsValid, so expired or otherwise invalid
                // licenses count.
                if ((license.Application & applicationType) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the number of users supported by all valid licenses
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public int LicenseUserCount(AlbeNixComponentEnum component)
        {
            // There is no enterprise shortcut here, so a component without a mapping throws.
            LicenseApplicationTypeEnum applicationType = GetLicenseApplicationType(component);

            int count = 0;

            foreach (ILicense license in ProductLicenses)
            {
                if ((license.Application & applicationType) > 0 && license.IsValid)
                {
                    // unlimited?
                    if (license.UserCount == -1)
                    {
                        // -1 means unlimited and overrides any sum: valid matching licenses of 5,
                        // 10 and -1 users give -1, licenses of 5 and 10 give 15, and no valid
                        // match gives 0.
                        return -1;
                    }
                    else
                    {
                        count += license.UserCount;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Returns the greatest expiry date of all valid licenses
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public DateTime LicenseExpires(AlbeNixComponentEnum component)
        {
            LicenseApplicationTypeEnum applicationType = GetLicenseApplicationType(component);

            // Stays at the calendar's earliest supported date when no valid matching license
            // exists.
            DateTime expiryDate = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;

            foreach (ILicense license in ProductLicenses)
            {
                if ((license.Application & applicationType) > 0 && license.IsValid && license.Expires > expiryDate)
                {
                    expiryDate = license.Expires;
                }
            }

            return expiryDate;
        }

        /// <summary>
        /// Returns corresponding license application type bit for the the component
        /// </summary>
        private LicenseApplicationTypeEnum GetLicenseApplicationType(AlbeNixComponentEnum component)
        {
            // UNK is only a placeholder: every case overwrites it, and the default throws.
            LicenseApplicationTypeEnum applicationType = LicenseApplicationTypeEnum.UNK;

            switch (component)
            {
                case (AlbeNixComponentEnum.POEXECA):
                    applicationType = LicenseApplicationTypeEnum.PEX;
                    break;
                case (AlbeNixComponentEnum.POATTACH):
                    applicationType = LicenseApplicationTypeEnum.PGA;
                    break;
                case (AlbeNixComponentEnum.POFILTER):
                    applicationType = LicenseApplicationTypeEnum.POF;
                    break;
                case (AlbeNixComponentEnum.POUPDATE):
                    applicationType = LicenseApplicationTypeEnum.POU;
                    break;
                default:
                    // Components outside the four mapped ones throw, and the exception passes out
                    // of LicenseUserCount, LicenseExpires and the non-enterprise path of the two
                    // existence checks.
                    throw new Exception("Inavlid component");
            }

            return applicationType;
        }

        // returns a collection of all licenses
        public List<ILicense> Licenses
        {
            get
            {
                List<ILicense> licenses = new List<ILicense>();

                if (Objects != null)
                {
                    // The cached objects are copied into a new list under the lock, so a caller
                    // changing the returned list does not change the cache.
                    lock (Objects)
                    {
                        licenses = new List<ILicense>((ILicense[])Objects.ToArray(typeof(ILicense)));
                    }
                }
                else
                {
                    // With no cache, all Rows are scanned and only the current installation's rows
                    // are kept; once stored, later reads reuse the same License objects and their
                    // decoded state.
                    foreach (Dictionary<string, object> row in Rows)
                    {
                        if ((int)row["InstallationId"] == CurrentInstallation.Id)
                        {
                            licenses.Add(ToObject(row));
                        }
                    }

                    Objects = new System.Collections.ArrayList(licenses.ToArray());
                }

                return licenses;
            }
        }

        private ILicense ToObject(Dictionary<string, object> row)
        {
            // A stored serial that is not 25 characters long once dashes are removed makes the
            // License constructor throw InvalidSerialNumberException, which passes out of Licenses
            // or GetLicenseByID.
            return new License(CurrentInstallation, (int)row["LicenseId"],
                (string)row["Serial"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
    }
}
