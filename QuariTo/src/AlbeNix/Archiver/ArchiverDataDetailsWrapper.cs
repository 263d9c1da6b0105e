/*
 * Copies the first row of a DataSet's first table into string and integer fields exposed as
 * properties, and derives a Url for the resource from them. Both constructors call GetFields,
 * which reads columns by name, percent-encodes slashes in the name twice, and builds the Url
 * either from the stored location or from a caller-given destination folder. Fields are read once,
 * so later edits to the DataSet are not reflected in the properties.
 */
using System;
using System.Data;
using System.Web;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// Wrapper class to the ArchiverData dataset for a single resource
    /// </summary>
    public class ArchiverDataDetailsWrapper
    {
        #region Variables
        
        private string location = "";
	    private string name;
        private string ext;
        private string url;
        private string locationID;
        private string entryID;
        private int dataVaultID = -1;
        private int dataVaultLocationID;
        private string encryptionID;
        private string contentID = "";
        private string computerName = "";
        private string metaDataSourceLocationTypeID = "";

        public DataSet ArchiverDataDS;
        #endregion

        #region Properties

        public string Location
        {
            get { return this.location; }
            set { this.location = value; }
        }
        public string Name
        {
            get { return this.name; }
            set {this.name = value; }
        }
        public string Ext
        {
            get { return this.ext; }
            set { this.ext = value; }
        }
        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }
        public string LocationID
        {
            get { return this.locationID; }
            set { this.locationID= value; }
        }
        public string EntryID
        {
            get { return this.entryID; }
            set { this.entryID = value; }
        }
        public int DataVaultID
        {
            get { return dataVaultID; }
            set { this.dataVaultID = value; }
        }
        public int DataVaultLocationID
        {
            get { return dataVaultLocationID; }
            set { this.dataVaultLocationID = value; }
        }
        public string EncryptionID
        {
            get { return this.encryptionID; }
            set { this.encryptionID = value; }
        }
        public string ContentID
        {
            get { return this.contentID; }
            set { this.contentID = value; }
        }
        public string ComputerName
        {
            get { return this.computerName; }
            set { this.computerName = value; }
        }
        public string MetaDataSourceLocationTypeID
        {
            get { return this.metaDataSourceLocationTypeID; }
            set { this.metaDataSourceLocationTypeID = value; }
        }
                
        #endregion

        #region Constructors

        /// <summary>
        /// We always deal with only one row of the archiver data
        /// </summary>
        public ArchiverDataDetailsWrapper(DataSet ds)
        {
            ArchiverDataDS = ds;
            GetFields(true, ""); //default in case the constructor with it is not called
        }

        public ArchiverDataDetailsWrapper(DataSet ds, bool defaultRestore, string destinationFolder)
        {
            ArchiverDataDS = ds;
            GetFields(defaultRestore, destinationFolder);
        }

        #endregion

        #region Helper

        /// <summary>
        /// Replaces every "/" with "%252f", the slash percent-encoded twice ("%2f", then its "%" as
        /// "%25"); all other characters pass through. A failure such as a null path is reported and
        /// the input returned unchanged.
        /// </summary>
        static string DoubleEncode(string path)
        {
            try
            {
                path = path.Replace("/", "%252f");
            }
            catch (Exception e)
            {
                ErrorReporting.Report(ErrorCodeEnum.FailedToOpenAdoDbRecord, e);
            }
            
            return path;
        }
        private void GetFields(bool defaultRestore, string destinationFolder)
        {
            // Throws if the DataSet has no table or the table has no rows; any rows after the
            // first are ignored.
            DataRow row = ArchiverDataDS.Tables[0].Rows[0];

            // TrimEnd drops trailing whitespace, so a padded "docs   " becomes "docs".
            this.location = row["location"].ToString().TrimEnd();

            this.name = DoubleEncode(row["name"].ToString().TrimEnd());
            this.ext = row["extension"].ToString().TrimEnd();

            // Default restore joins location, "/", name and ext, with ext appended directly, so
            // "share/a", "rep" and ".pdf" give "share/a/rep.pdf". Otherwise name and ext are
            // UrlEncoded together under destinationFolder; UrlEncode turns spaces into "+", which
            // the Replace turns back, so "my file.txt" gives "dest/my file.txt", while a literal
            // "+" stays as "%2b" and a name holding "%252f" becomes "%25252f".
            if (defaultRestore)
            {
                this.url = string.Format("{0}/{1}{2}", this.location, this.name, this.ext);  //location, name and ext are NOT URL encoded when created and stored. IIS seems to do all the double URL decoding, so don't add it!
            }
            else
            {
                // must do the URL encoding seperately for the name as it is alone
                this.url = string.Format("{0}/{1}", destinationFolder, HttpUtility.UrlEncode(this.name + this.ext).Replace("+", " "));

            }
            this.locationID = row["locationID"].ToString().TrimEnd();
            this.entryID = row["entryID"].ToString().TrimEnd();
            // Convert.ToInt32 throws on a DBNull column, so both vault IDs must be present in the
            // row.
            this.dataVaultID = Convert.ToInt32(row["dataVaultID"]);
            this.dataVaultLocationID = Convert.ToInt32(row["dataVaultLocationID"]);
            // These direct casts throw InvalidCastException on DBNull or non-string values, unlike
            // the ToString reads above, and their values are not trimmed.
            this.encryptionID = (string)row["encryptionID"];
            this.contentID = (string)row["contentID"];
            this.metaDataSourceLocationTypeID = (string)row["metaDataSourceLocationTypeID"];
            this.computerName = (string)row["computerName"];
        }
        #endregion
    }
}
