using System;
using System.Configuration;
using System.IO;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.GreyListing.Storage.Properties
{
    /// <summary>
    /// The greylisting store: the host's connection string of this setting's full name, else
    /// Greylisting.db (made from Greylisting.sql) in the product's data folder.
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();
        private string _greylistConnectionString;

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string greylistConnectionString
        {
            get
            {
                if (_greylistConnectionString == null)
                {
                    ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[typeof(Settings).FullName + ".greylistConnectionString"];
                    _greylistConnectionString = setting != null ? setting.ConnectionString : "Data Source=" + Path.Combine(ProductInformation.GetPath(
                        (QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName),
                        AlbeNixPathEnum.Data), "Greylisting.db");
                }
                return _greylistConnectionString;
            }
        }
    }
}
