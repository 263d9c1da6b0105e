/*
 * Describes the password setting of a driver connection: fixed metadata, a localised name, a
 * description that names the driver, and a check that a non-blank value was given.
 */
using System;
using System.Text;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable()]
    public class PasswordParameter : IComponentParameter
    {
        /// <summary>
        /// The value of the password parameter
        /// </summary>
        string _parameterValue = "";

        /// <summary>
        /// The database driver associated with this parameter
        /// </summary>
        public string DriverName;

        /// <summary>
        /// PasswordParameter constructor
        /// </summary>
        /// <param name="driverName"></param>
        public PasswordParameter(string driverName)
        {
            this.DriverName = driverName;
        }


        public String Constant
        {
            get { return "PASSWORD"; }
        }

        public String Name(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_PASSWORD_NAME");
        }

        public string Description(string language)
        {
            // The driver name is passed as the first argument and fills %1 in the localised
            // description.
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_PASSWORD_DESCRIPTION", new object[]{this.DriverName});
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
            get { return true; }
        }

        public bool IsFolder
        {
            get { return false; }
        }

        public object ParameterValue
        {
            get { return _parameterValue; }
            // Stores the value unchanged, surrounding spaces included; a non-string value throws
            // InvalidCastException.
            set { _parameterValue = (string)value; }
        }

        /// <summary>
        /// A null, empty or whitespace-only value fails with the NOPASSWORDSPECIFIED text, again
        /// with the driver name as %1; anything else passes, so " pw " is accepted and kept with
        /// its spaces.
        /// </summary>
        public bool Validate(string language, out string errorMessage)
        {
            errorMessage = "";
            if (_parameterValue != null && _parameterValue.ToString().Trim().Length > 0)
                return true;
            else
            {
                errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_PASSWORD_NOPASSWORDSPECIFIED", new object[]{this.DriverName});
                return false;
            }
        }
    }

}
