using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.Properties {
    
    
    internal sealed class Settings {
        
        private static Settings defaultInstance = new Settings();
        
        private string _BayesianConnectionString;
        private int _AutoSaveDelay;
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public string BayesianConnectionString {
            get {
                if (_BayesianConnectionString == null)
                {
                	_BayesianConnectionString = Registry.RegistryAccess.GetLMValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), "BayesianConnectionString", "");
                	if (string.IsNullOrEmpty(_BayesianConnectionString))
                	{
                		throw new Exception("No Bayesian database connection string found");
                	}
                }
                return _BayesianConnectionString;
            }
        }
        
        public int AutoSaveDelay {
            get {
                if (_AutoSaveDelay == 0)
                {
                	try
                	{
                		_AutoSaveDelay = Registry.RegistryAccess.GetLMValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), "AutoSaveDelay", 3*60*1000);
                	}
                	catch (Exception)
                	{
                		_AutoSaveDelay = 3*60*1000;
                	}
                }
                return _AutoSaveDelay;
            }
        }
    }
}
