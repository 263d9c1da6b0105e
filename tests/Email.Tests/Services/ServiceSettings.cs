using System;
using System.IO;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Common;

namespace Email.Tests.Services
{
    /// <summary>The shipped AlbeNix.Email.Common.dll.config, as the services read it in the DataManager.</summary>
    internal static class ServiceSettings
    {
        private static readonly object _lock = new object();
        private static bool _loaded;

        public static void Load()
        {
            lock (_lock)
            {
                if (!_loaded)
                    SettingLoader.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Email.Common.dll.config"), typeof(CommonSettings), Settings.Default);
                _loaded = true;
            }
        }
    }
}
