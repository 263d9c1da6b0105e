using System;
using System.IO;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using Settings = QuariTo.AlbeNix.Signatures.Common.Settings;
using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
using EmailSettings = QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Signatures.Admin
{
	static class Program
	{
		public static Log log;

		[STAThread]
		static void Main()
		{
			Settings.OtherSettings settings = Settings.CommonSettings.Default;
			log = new Log(settings.AdministrationLogName,
				Path.Combine(ProductInformation.GetPath(ProductTypeEnum.PP_Signatures, AlbeNixPathEnum.LogPath), settings.AdministrationLogFilename),
				settings.AdministrationLogMaxSize,
				(LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), settings.AdministrationLogFormat));
			log.Info("Starting the administration console");

			// The Email admin forms that the console shows (ProgressForm, frmLogin...) read the Email settings, which
			// a Signatures installation carries in its own folder, not in an Email product's one.
			SettingLoader.Load(Path.Combine(ProductInformation.GetPath(ProductTypeEnum.PP_Signatures, AlbeNixPathEnum.InstallationPath), "AlbeNix.Email.Common.dll.config"),
				typeof(EmailSettings.CommonSettings), EmailSettings.Settings.Default);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain(new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false), ConnectionOptionsEnum.None));
		}
	}
}
