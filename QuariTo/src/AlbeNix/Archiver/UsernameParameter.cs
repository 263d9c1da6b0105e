/*
 * Describes the user-name setting of a driver connection: fixed metadata, a localised name, a
 * description that includes the driver name, and a check that the trimmed value is present and
 * holds no inner space.
 */
using System;
using System.Text;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable()]
    public class UsernameParameter : IComponentParameter
    {
        /// <summary>
        /// The value of the user name parameter
        /// </summary>
        string _parameterValue = "";

        /// <summary>
        /// The database driver associated with this parameter
        /// </summary>
        public string DriverName;

        /// <summary>
        /// UsernameParameter constructor
        /// </summary>
        /// <param name="driverName"></param>
        public UsernameParameter(string driverName)
        {
            this.DriverName = driverName;
        }


        public String Constant
        {
            get { return "USER";}
        }

        public String Name(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NAME");
        }

        public string Description(string language)
        {
            // DriverName fills %1 in the localised description.
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_DESCRIPTION", new object[]{DriverName});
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
            get { return false; }
        }

        public object ParameterValue
        {
            get { return _parameterValue; }
            // Stored as given without trimming; a non-string value throws InvalidCastException.
            set { _parameterValue = (string)value; }
        }

        /// <summary>
        /// True for null, empty or whitespace-only values.
        /// </summary>
        private bool IsEmpty
        {
            get
            {
                if (_parameterValue != null && _parameterValue.ToString().Trim().Length > 0)
                    return false;
                return true;
            }
        }


        /// <summary>
        /// Trims first, so only inner spaces fail: " admin " passes, "john doe" does not; tabs are
        /// not checked.
        /// </summary>
        private bool ContainsValidChars
        {
            get
            {
                if (_parameterValue != null && _parameterValue.ToString().Trim().Contains(" "))
                    return false;
                return true;
            }
        }


        /// <summary>
        /// Emptiness is checked before spaces, and both failures return the same NOUSERSPECIFIED
        /// text with the driver name as %1.
        /// </summary>
        public bool Validate(string language, out string errorMessage)
        {
            
            errorMessage = "";
            if (IsEmpty)
            {
                errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NOUSERSPECIFIED", new object[]{DriverName});
                return false;
            }
            else
            {
                if (!ContainsValidChars)
                {
                    errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NOUSERSPECIFIED", new object[]{DriverName});
                    return false;
                }
                return true;
            }
        }
    }

}
