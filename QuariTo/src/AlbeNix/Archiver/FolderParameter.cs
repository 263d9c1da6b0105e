/*
 * Describes the folder setting of a driver connection: fixed metadata, a localised name and
 * description, and a string value checked against a drive-letter or UNC path pattern. Trailing
 * backslashes are removed both when the value is set and when it is validated, so C:\Data\ is
 * stored as C:\Data.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable]
    public class FolderParameter : IComponentParameter
    {
        /// <summary>
        /// The value of the folder parameter
        /// </summary>
        string _parameterValue = "";
        /// <summary>
        /// The database driver associated with this parameter
        /// </summary>
        public string DriverName;

        /// <summary>
        /// FolderParameter constructor
        /// </summary>
        /// <param name="driverName"></param>
        public FolderParameter(string driverName)
        {
            this.DriverName = driverName;
        }

        /// <summary>
        /// FOLDER is the fixed key for this parameter, and the Is flags below mark it as the folder
        /// parameter only.
        /// </summary>
        public string Constant
        {
            get { return "FOLDER"; }
        }

        public string Name(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_FOLDER_NAME");
        }

        public string Description(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_FOLDER_DESCRIPTION");
        }

        public string ParameterType
        {
            get { return "System.String"; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsDatabaseName
        {
            get { return false; }
        }

        public bool IsDatabaseServer
        {
            get { return false; }
        }

        public bool IsPassword
        {
            get { return false; }
        }

        public bool IsFolder
        {
            get { return true; }
        }

        public object ParameterValue
        {
            get { return _parameterValue; }
            // The value must be a non-null string, else this throws; trailing backslashes are cut,
            // so D:\Archive\\ becomes D:\Archive.
            set { _parameterValue = ((string)value).TrimEnd(new char[] { '\\' }); }
        }

        /// <summary>
        /// An empty or whitespace value and a value failing the path pattern both report the same
        /// NOFOLDERSPECIFIED text in the requested language.
        /// </summary>
        public bool Validate(string language, out string errorMessage)
        {
            errorMessage = "";
            if (IsInputed)
            {
                if (this.MatchesFolder)
                {
                    try
                    {
                        return true;
                    }
                    catch (Exception e)
                    {
                        errorMessage = e.Message;
                        return false;
                    }
                }
                else
                {
                    errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_FOLDER_NOFOLDERSPECIFIED");
                    return false;
                }
            }
            else
            {
                errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_FOLDER_NOFOLDERSPECIFIED");
                return false;
            }
        }

        private bool IsInputed
        {
            get
            {
                if (_parameterValue != null && _parameterValue.ToString().Trim().Length > 0)
                    return true;
                return false;
            }
        }

        private bool MatchesFolder
        {
            get
            {
                string regEx = @"^((([a-zA-Z]:)|(\\{2}[a-zA-Z]+)|(\\{2}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)))(?=(\\(\w[\w ]*)))(\\\w[\w ]*)*)$";
                // Reading this property also rewrites the stored value without trailing
                // backslashes.
                _parameterValue = _parameterValue.TrimEnd(new char[] { '\\' });
                Regex pattern = new Regex(regEx);
                MatchCollection matches = pattern.Matches(_parameterValue);

                // The pattern is anchored at both ends, so a valid path gives exactly one match.
                if (matches.Count == 1)
                    return true;
                else
                    return false;
            }
        }
    }
}
