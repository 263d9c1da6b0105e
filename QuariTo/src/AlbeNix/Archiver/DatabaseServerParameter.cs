using System;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable()]
    public class DatabaseServerParameter : IComponentParameter
    {
        string _parameterValue = "";

        /// <summary>
        /// The database driver associated with this parameter
        /// </summary>
        public string DriverName;

        public DatabaseServerParameter(string driverName)
        {
            this.DriverName = driverName;
        }

        public string Constant
        {
            get { return "SERVER"; }
        }

        public string Name(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_NAME");
        }

        public string Description(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_DESCRIPTION", new object[] { DriverName });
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
            get { return true; }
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
            set { _parameterValue = (string)value; }
        }

        /// <summary>
        /// Fails when no server is given; whether it can be reached is the driver's test.
        /// </summary>
        public bool Validate(string language, out string errorMessage)
        {
            errorMessage = "";
            if (_parameterValue != null && _parameterValue.Trim().Length > 0)
                return true;
            errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_NOSERVERSPECIFIED", new object[] { DriverName });
            return false;
        }
    }
}
