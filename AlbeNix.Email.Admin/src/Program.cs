using System;
using System.IO;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin
{
    static class Program
    {
        public static Log log;

        [STAThread]
        static void Main()
        {
            ProductTypeEnum productType = (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName);
            log = new Log(Settings.Default.AdministrationLogName,
                Path.Combine(ProductInformation.GetPath(productType, AlbeNixPathEnum.LogPath), Settings.Default.AdministrationLogFilename),
                Settings.Default.AdministrationLogMaxSize,
                (LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), Settings.Default.AdministrationLogFormat),
                (LogLevelEnum)Enum.Parse(typeof(LogLevelEnum), Settings.Default.AdministrationLogLevel),
                (LogLockTypeEnum)Enum.Parse(typeof(LogLockTypeEnum), Settings.Default.AdministrationLogLockType));
            log.Info("Starting the administration console");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false), ConnectionOptionsEnum.None));
        }
    }
}
