using System;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable()]
    public class DatabaseNameParameter : IComponentParameter
    {
        string _parameterValue = "";

        /// <summary>
        /// The database driver associated with this parameter
        /// </summary>
        public string DriverName;

        public DatabaseNameParameter(string driverName)
        {
            this.DriverName = driverName;
        }

        public string Constant
        {
            get { return "DB"; }
        }

        public string Name(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_NAME");
        }

        public string Description(string language)
        {
            return QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_DESCRIPTION", new object[] { DriverName });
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
            get { return true; }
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
            set { _parameterValue = (string)value; }
        }

        /// <summary>
        /// Fails when no database name is given.
        /// </summary>
        public bool Validate(string language, out string errorMessage)
        {
            errorMessage = "";
            if (_parameterValue != null && _parameterValue.Trim().Length > 0)
                return true;
            errorMessage = QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Resources.ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", new object[] { DriverName });
            return false;
        }
    }
}
