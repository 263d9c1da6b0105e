/*
 * Command-line utility that, depending on its first argument, creates the ESENT databases, creates
 * or reconfigures an installation record, migrates an older installation into a new one, migrates
 * the Bayesian filter store or rebuilds a group cache. Main picks a helper by the switch, ignoring
 * case, and the combined switches call several helpers in a fixed order, such as creating the
 * databases and an instance before migrating into it. Each helper that opens the main database
 * builds its own ESENT Instance with a freshly emptied log folder under the target path and wraps
 * it in a DataSessionManager. Nested using blocks dispose these before the next helper runs.
 * Failures are printed, not rethrown.
 */
#region Using Directives

using System;
using System.Globalization;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Migration;
using System.Diagnostics;
using System.IO;
using System.Text;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;

#endregion

namespace QuariTo.AlbeNix.Email.Utilities
{
    /// <summary>
    /// Has no fields other than a static template table, so helpers share no open handles. Helpers
    /// called in sequence can each create an Instance with the same name because the previous one
    /// has already been disposed.
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            // The banner is printed before any argument is read, so it appears above the help text
            // and above error output.
            Console.WriteLine("AlbeNix Email - Utilities");
            Console.WriteLine("-------------------------------");
            Console.WriteLine("");

            try
            {
                if (args.Length == 0)
                {
                    throw new ShowHelpException();
                }

                // ToLower makes the switch case-insensitive, so -I matches /i. The later arguments
                // are read by position, and a missing one throws IndexOutOfRangeException. The
                // general catch prints that as an ERROR line rather than showing help.
                switch (args[0].ToLower())
                {
                    case "/b":
                    case "-b":
                        MigrateBayesianDatabase();
                        break;
                    case "/d":
                    case "-d":
                        CreateDatabaseLocal(args[1]);
                        break;
                    case "/e":
                    case "-e":
                        CreateEventDatabaseLocal(args[1]);
                        break;
                    case "/h":
                    case "-h":
                        CreateHistoryDatabaseLocal(args[1]);
                        break;
                    case "/i":
                    case "-i":
                        // Expects path, name, description and culture, e.g. /i D:\Mail Main "Main
                        // site" en-US. An unknown culture name makes GetCultureInfo throw before
                        // anything is opened. Here withDefaults is true, so the new installation
                        // gets default settings and templates.
                        CreateInstanceLocal(args[1], args[2], args[3], CultureInfo.GetCultureInfo(args[4]), true);
                        break;
                    case "/c":
                    case "-c":
                        // Takes path, numeric instance id, new name, description and culture. A
                        // non-numeric id makes Convert.ToInt32 throw FormatException before the
                        // database is touched.
                        ConfigureInstanceLocal(args[1], Convert.ToInt32(args[2]), args[3], args[4], CultureInfo.GetCultureInfo(args[5]));
                        break;
                    case "/pp6":
                    case "-pp6":
                    case "/pp7":
                    case "-pp7":
                        // All four spellings run the same migration: old path, new path, target
                        // instance id and component path, with directory path verification turned
                        // on.
                        MigrateInstallationPP7Local(args[1], args[2], Convert.ToInt32(args[3]), args[4], true);
                        break;
                    case "/ipp6" :
                    case "-ipp6":
                    case "/ipp7" :
                    case "-ipp7":
                        // The instance is created under args[2] without defaults, and args[1] is
                        // the old installation. Argument positions are therefore shifted by one
                        // compared with /i.
                        CreateInstanceLocal(args[2], args[3], args[4], CultureInfo.GetCultureInfo(args[5]), false);
                        // The target id is always 1. Verification turns off only for an exact,
                        // case-sensitive "/noadver" in args[7]. For example, eight arguments
                        // ending in /noadver give false, and seven arguments give true.
                        MigrateInstallationPP7Local(args[1], args[2], 1, args[6], (args.Length > 7 && args[7].Equals("/noadver") ? false : true));
                        break;
                    case "/dehipp6":
                    case "/dehipp7":
                    case "-dehipp6":
                    case "-dehipp7":
                        // The three database files are created first because the instance creation
                        // and migration below open the main database in the same directory.
                        CreateDatabaseLocal(args[1]);
                        CreateEventDatabaseLocal(args[1]);
                        CreateHistoryDatabaseLocal(args[1]);
                        CreateInstanceLocal(args[1], args[2], args[3], CultureInfo.GetCultureInfo(args[4]), false);
                        // The databases and the instance are created under args[1], and migration
                        // reads the older installation from the path in args[5].
                        MigrateInstallationPP7Local(args[5], args[1], 1, args[6], true);
                        break;
                    case "/buildgroupcache":
                    case "-buildgroupcache":
                        // The only difference from buildgroupcache2 is allUsers, true here and
                        // false there, which is passed straight to GroupCacheBuilder.
                        BuildGroupCache(args[1], Convert.ToInt32(args[2]), true);
                        break;
                    case "/buildgroupcache2":
                    case "-buildgroupcache2":
                        BuildGroupCache(args[1], Convert.ToInt32(args[2]), false);
                        break;

                    default:
                        // Unknown switches take the same path as an empty command line.
                        throw new ShowHelpException();
                }

            }
            catch (ShowHelpException)
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                // Any other exception, including parse and lookup failures, is printed in full
                // with its stack trace. Main returns void, so the process exit code stays 0 even
                // on error.
                Console.WriteLine("ERROR:{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Only the /i and /pp7 forms are described; the other switches do not appear in the help
        /// text.
        /// </summary>
        private static void ShowHelp()
        {
            Console.WriteLine("");
            Console.WriteLine(
                "New instance: AlbeNix.Email.Utilities.exe /i [Path to AlbeNix Email 8 database] [Instance name] [Instance description] [Instance culture info]");
            Console.WriteLine("");
            Console.WriteLine(
                "Migrate (v6 & v7): AlbeNix.Email.Utilities.exe /pp7 [Path to AlbeNix Email 6/7 database] [Path to AlbeNix Email 8 database] [AlbeNix Email 8 instance id] [Path to AlbeNix Email 8 Anti-Spam compnents]");
            Console.WriteLine("");
        }

        private static void CreateEventDatabaseLocal(string path)
        {
            // The event database lives in its own file beside the main AlbeNixEmail.edb.
            string databasePath = Path.Combine(path, "AlbeNixEvents.edb");

            Console.WriteLine("Creating new event database '{0}'...", databasePath);
            AlbeNixDB.CreateEventDatabase(databasePath);
            Console.WriteLine("Database created successfully.");
        }

        private static void CreateHistoryDatabaseLocal(string path)
        {
            string databasePath = Path.Combine(path, "AlbeNixHistory.edb");

            Console.WriteLine("Creating new history database '{0}'...", databasePath);
            AlbeNixDB.CreateHistoryDatabase(databasePath);
            Console.WriteLine("Database created successfully.");
        }

        /// <summary>
        /// Takes a directory, not a file; for example, D:\Mail becomes the main .edb file inside
        /// D:\Mail.
        /// </summary>
        private static void CreateDatabaseLocal(string path)
        {
            string databasePath = Path.Combine(path, "AlbeNixEmail.edb");

            Console.WriteLine("Creating new database '{0}'...", databasePath);
            AlbeNixDB.CreateDatabase(databasePath);
            Console.WriteLine("Database created successfully.");
        }

        /// <summary>
        /// Opens the main database in path and refuses a name that already exists. Otherwise it
        /// adds an installation with a new Guid, owned by a fixed system user.
        /// </summary>
        private static void CreateInstanceLocal(string path, string name, string description, CultureInfo ci, bool withDefaults)
        {
            // Enum.Parse throws ArgumentException if the configured product type name matches no
            // member of ProductTypeEnum, and it is case-sensitive.
            IComputer localComputer =
                new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                    Settings.Default.LocalComputerName, Settings.Default.RemotePort);
            string systemName = "AlbeNixEmail";
            string databasePath = Path.Combine(path, "AlbeNixEmail.edb");
            // The log folder is a subfolder of path named after the instance, beside the database
            // file.
            string logPath = Path.Combine(path, systemName);

            using (Instance systemInstance = new Instance(systemName))
            {
                // Circular logging reuses log files instead of keeping them all. MaxVerPages caps
                // the version store at 4096 pages.
                systemInstance.Parameters.CircularLog = true;
                systemInstance.Parameters.MaxVerPages = 4096;

                // Logs left under this folder by an earlier run are deleted, so Init starts with
                // an empty log directory.
                if (Directory.Exists(logPath))
                {
                    Directory.Delete(logPath, true);
                }

                Directory.CreateDirectory(logPath);

                systemInstance.Parameters.LogFileDirectory = logPath;
                // Recovery is on here, while the configure, migrate and cache helpers turn it off.
                systemInstance.Parameters.Recovery = true;
                // Init must follow the parameter assignments above, because they configure the
                // instance it starts.
                systemInstance.Init();

                using (DataSessionManager dataSessionManager = new DataSessionManager(systemInstance, databasePath))
                {
                    using (TableInstallation tableInstallation = new TableInstallation(localComputer, dataSessionManager))
                    {
                        // The return leaves the using blocks, so every object is disposed, but the
                        // success message below is skipped.
                        if (tableInstallation.InstallationExists(name))
                        {
                            Console.WriteLine("ERROR: An instance called '{0}' already exists!", name);
                            return;
                        }

                        // withDefaults is false on the migration paths, so only /i seeds defaults.
                        IInstallation installation = tableInstallation.AddInstallation(new User("AlbeNix"), name, description, Guid.NewGuid(), ci, Settings.Default.ConfigurationPipeName);
                        // a migration brings the settings and templates of the old installation
                        if (withDefaults)
                            CreateInstallationDefaults(installation, dataSessionManager);
                    }
                }
            }

            // Reached only when no duplicate was found.
            Console.WriteLine("Instance create successfully.");
        }

        // The system templates of the notices that SystemNotifciations mails to the administrator:
        // name, subject, text.
        private static readonly string[][] SystemTemplates = new string[][]
        {
            new string[] { "%SYSTEM_OVERLICENSING_DETECTED%", "AlbeNix Email: more users than the license allows",
                "AlbeNix Email counts more licensed users than its license allows, so mail of the users over the limit is not processed. Add licenses or remove users from the licensed users." },
            new string[] { "%SYSTEM_EVAL_EXPIRE_7DAYS%", "AlbeNix Email: the evaluation expires in 7 days",
                "The evaluation period of AlbeNix Email expires in 7 days. Enter a license key in the administration console to go on processing mail after that day." },
            new string[] { "%SYSTEM_EVAL_EXPIRE_1DAY%", "AlbeNix Email: the evaluation expires tomorrow",
                "The evaluation period of AlbeNix Email expires tomorrow. Enter a license key in the administration console to go on processing mail." },
            new string[] { "%SYSTEM_EVAL_EXPIRED%", "AlbeNix Email: the evaluation has expired",
                "The evaluation period of AlbeNix Email has expired and mail is no longer processed. Enter a license key in the administration console." },
            new string[] { "%AUTOLICENSE_USERLIMIT%", "AlbeNix Email: automatic licensing has reached the user limit",
                "Automatic licensing of new users has stopped: all user licenses are in use. Add licenses or remove users from the licensed users." },
            new string[] { "%SYSTEM_AV_LICENSE_EXPIRE_7DAYS%", "AlbeNix Email: the Kaspersky anti-virus license expires in 7 days",
                "The Kaspersky anti-virus license expires in 7 days. Renew it to keep mail scanned for viruses." },
            new string[] { "%SYSTEM_AV_LICENSE_EXPIRE_1DAY%", "AlbeNix Email: the Kaspersky anti-virus license expires tomorrow",
                "The Kaspersky anti-virus license expires tomorrow. Renew it to keep mail scanned for viruses." },
            new string[] { "%SYSTEM_AV_LICENSE_EXPIRED%", "AlbeNix Email: the Kaspersky anti-virus license has expired",
                "The Kaspersky anti-virus license has expired and mail is no longer scanned by Kaspersky. Renew the license." },
            new string[] { "%SYSTEM_BDAV_LICENSE_EXPIRE_7DAYS%", "AlbeNix Email: the BitDefender anti-virus license expires in 7 days",
                "The BitDefender anti-virus license expires in 7 days. Renew it to keep mail scanned for viruses." },
            new string[] { "%SYSTEM_BDAV_LICENSE_EXPIRE_1DAY%", "AlbeNix Email: the BitDefender anti-virus license expires tomorrow",
                "The BitDefender anti-virus license expires tomorrow. Renew it to keep mail scanned for viruses." },
            new string[] { "%SYSTEM_BDAV_LICENSE_EXPIRED%", "AlbeNix Email: the BitDefender anti-virus license has expired",
                "The BitDefender anti-virus license has expired and mail is no longer scanned by BitDefender. Renew the license." },
        };

        /// <summary>
        /// What a new installation holds before its console is first opened: the monitoring display
        /// setting with the defaults of the folders' Options page, and the system templates in the
        /// Templates component's folder, which the console then finds by its name.
        /// </summary>
        private static void CreateInstallationDefaults(IInstallation installation, DataSessionManager dsm)
        {
            // The same fixed system user owns the setting, the folder and every template.
            User user = new User("AlbeNix");
            using (TableSettings settings = new TableSettings(installation, dsm))
                settings.UpdateSetting(user, SettingTypeEnum.UserPreference, "PPE_MONITORING_FOLDER_DISPLAY", SettingVersionEnum.v1, new MonitoringFolderDisplaySettings(MonitoringFolderPagingEnum.Secured, 100));
            using (TableAdminFolder folders = new TableAdminFolder(installation, dsm))
            using (TableTemplate templates = new TableTemplate(installation, dsm))
            {
                // The folder must exist first, because each template below is added into it.
                IAdminFolder folder = folders.AddAdminFolder(user, null, "AlbeNix.Email.Admin.Component.Templates.dll",
                    ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_NAME"), ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_DESC"), true, true);
                // Each row yields one notification template. t[0] is the name and t[1] the
                // subject; t[2] becomes the plain-text body and, wrapped as "<p>" + t[2] + "</p>",
                // the HTML body.
                foreach (string[] t in SystemTemplates)
                    templates.AddTemplate(user, folder, t[0], "", TemplateTypeEnum.Notification, PredefinedTemplateTypeEnum.None, null, TemplateFormatEnum.HtmlPlain,
                        Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, t[1], "<p>" + t[2] + "</p>", "", t[2], new AttachmentNameList());
            }
        }

        /// <summary>
        /// Opens the main database with recovery off and rewrites an existing installation, found
        /// by its numeric id, without creating anything.
        /// </summary>
        private static void ConfigureInstanceLocal(string path, int id, string name, string description, CultureInfo ci)
        {
            IComputer localComputer =
                new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                    Settings.Default.LocalComputerName, Settings.Default.RemotePort);
            string systemName = "AlbeNixEmail";
            string databasePath = Path.Combine(path, "AlbeNixEmail.edb");
            string logPath = Path.Combine(path, systemName);

            using (Instance systemInstance = new Instance(systemName))
            {
                systemInstance.Parameters.CircularLog = true;
                systemInstance.Parameters.MaxVerPages = 4096;

                if (Directory.Exists(logPath))
                {
                    Directory.Delete(logPath, true);
                }

                Directory.CreateDirectory(logPath);

                systemInstance.Parameters.LogFileDirectory = logPath;
                systemInstance.Parameters.Recovery = false;
                systemInstance.Init();

                using (DataSessionManager dataSessionManager = new DataSessionManager(systemInstance, databasePath))
                {
                    using (TableInstallation tableInstallation = new TableInstallation(localComputer, dataSessionManager))
                    {
                        // An unknown id leaves the database unchanged and skips the success
                        // message.
                        IInstallation inst = tableInstallation.GetInstallationByID(id);
                        if (inst == null)
                        {
                            Console.WriteLine("ERROR: Instance ID '{0}' is not found!", id);
                            return;
                        }

                        // Replaces name, description and culture, and writes the configured pipe
                        // name again.
                        tableInstallation.UpdateInstallation(id, new User("AlbeNix"), name, description, ci, Settings.Default.ConfigurationPipeName);
                    }
                }
            }

            Console.WriteLine("Instance updated successfully.");
        }

        /// <summary>
        /// src is only handed to the migrator. The database opened here is the one in dst, and the
        /// installation with the given id must already exist there.
        /// </summary>
        private static void MigrateInstallationPP7Local(string src, string dst, int id, string asComponentPath, bool verifyADPaths)
        {
            IComputer localComputer =
                new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                    Settings.Default.LocalComputerName, Settings.Default.RemotePort);
            string systemName = "AlbeNixEmail";
            string databasePath = Path.Combine(dst, "AlbeNixEmail.edb");
            string logPath = Path.Combine(dst, systemName);

            using (Instance systemInstance = new Instance(systemName))
            {
                systemInstance.Parameters.CircularLog = true;
                systemInstance.Parameters.MaxVerPages = 4096;

                if (Directory.Exists(logPath))
                {
                    Directory.Delete(logPath, true);
                }

                Directory.CreateDirectory(logPath);

                systemInstance.Parameters.LogFileDirectory = logPath;
                systemInstance.Parameters.Recovery = false;
                systemInstance.Init();

                using (DataSessionManager dataSessionManager = new DataSessionManager(systemInstance, databasePath))
                {
                    using (TableInstallation tableInstallation = new TableInstallation(localComputer, dataSessionManager))
                    {
                        Console.WriteLine("Verifying instance '{0}'...", id);

                        // The migration runs only when the target installation is found. Otherwise
                        // it returns without printing a completion line.
                        IInstallation installation = tableInstallation.GetInstallationByID(id);
                        if (installation == null)
                        {
                            Console.WriteLine("ERROR: Instance number '{0}' not found!", id);
                            return;
                        }

                        Console.WriteLine("Instance '{0}' found. Starting migration...", installation.Name);

                        AlbeNix7Local ppMigrator = new AlbeNix7Local(src, installation, dataSessionManager);
                        // VerifyADPaths has to be set before Migrate, which receives only the
                        // component path.
                        ppMigrator.VerifyADPaths = verifyADPaths;
                        ppMigrator.Migrate(asComponentPath);
                    }
                }
            }
        }

        /// <summary>
        /// Takes no paths. The outcome is reported from the boolean that MigrateToEsent returns; an
        /// exception instead goes to Main's catch.
        /// </summary>
        private static void MigrateBayesianDatabase()
        {
            Console.WriteLine("Migrating Bayesian filter database...");

            TokenManager tokenManager = new TokenManager();
            if (!tokenManager.MigrateToEsent())
            {
                Console.WriteLine("ERROR: Migration failed!");
                return;
            }

            Console.WriteLine("Migration completed.");
        }

        /// <summary>
        /// Stops the data manager service when it is running and repairs the database. It then
        /// builds the cache for one installation, sets a system parameter, repairs again and
        /// restarts the service if it had been running.
        /// </summary>
        private static void BuildGroupCache(string path, int id, bool allUsers)
        {
            IComputer localComputer =
                new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                    Settings.Default.LocalComputerName, Settings.Default.RemotePort);
            // The state is captured before stopping, so finally restarts only a service that this
            // call stopped.
            bool serviceIsStarted = ServiceUtils.ServiceIsStarted(localComputer, "AlbeNix.Email.DataManager");

            if (serviceIsStarted)
            {
                Console.WriteLine("Stopping service.");
                // Waits up to five minutes for the stop.
                ServiceUtils.StopService(localComputer, "AlbeNix.Email.DataManager", new TimeSpan(0, 5, 0));
            }

            try
            {
            string systemName = "AlbeNixEmail";
            string databasePath = Path.Combine(path, "AlbeNixEmail.edb");

            // The esentutl /p option repairs the database file and /o suppresses its banner. The
            // repair runs before the file is opened below.
            Process esentUtl = Process.Start("esentutl.exe", string.Format("/p /o \"{0}\"", databasePath));
            // A 30-minute TimeSpan is 1,800,000 milliseconds. If esentutl has not exited by then,
            // the method carries on and its exit code is not read.
            esentUtl.WaitForExit(Convert.ToInt32(new TimeSpan(0, 30, 0).TotalMilliseconds));

            string logPath = Path.Combine(path, systemName);

            using (Instance systemInstance = new Instance(systemName))
            {
                systemInstance.Parameters.CircularLog = true;
                systemInstance.Parameters.MaxVerPages = 4096;

                if (Directory.Exists(logPath))
                {
                    Directory.Delete(logPath, true);
                }

                Directory.CreateDirectory(logPath);

                systemInstance.Parameters.LogFileDirectory = logPath;
                // Recovery is off here, as in the configure and migrate helpers.
                systemInstance.Parameters.Recovery = false;
                systemInstance.Init();

                using (DataSessionManager dataSessionManager = new DataSessionManager(systemInstance, databasePath))
                {
                    using (TableInstallation tableInstallation = new TableInstallation(localComputer, dataSessionManager))
                    {
                        Console.WriteLine("Verifying instance '{0}'...", id);

                        IInstallation installation = tableInstallation.GetInstallationByID(id);
                        if (installation == null)
                        {
                            Console.WriteLine("ERROR: Instance number '{0}' not found!", id);
                            // Returning here skips the second repair below, but a service
                            // stopped above is still restarted.
                            return;
                        }

                        Console.WriteLine("Instance '{0}' found. Starting cache creation...", installation.Name);

                        // allUsers comes from the switch and is the only option passed to the
                        // builder besides the installation and sessions.
                        GroupCacheBuilder gcb = new GroupCacheBuilder(installation, dataSessionManager, allUsers);
                        gcb.Build();

                        Console.WriteLine("Cache build completed.");

                        using (
                            TableSystemParameter tableSystemParameter = new TableSystemParameter(installation,
                                dataSessionManager))
                        {
                            // The parameter is set to "1", added if missing or updated in place if
                            // present, so a repeated run leaves a single row.
                            string name = "MP_GROUP_MEMBERS_SAVE_CACHE";
                            IUser systemUser = new User("AlbeNix");
                            ISystemParameter param = tableSystemParameter.GetSystemParameterByName(name);

                            if (param == null)
                            {
                                tableSystemParameter.AddSystemParameter(systemUser, name, "1");
                            }
                            else
                            {
                                param.Value = "1";
                                tableSystemParameter.UpdateSystemParameter(systemUser, param);
                            }
                        }
                    }
                }
            }

            // The ConfigInstance folder under path is removed only after the ESENT instance above
            // has been disposed.
            logPath = Path.Combine(path, "ConfigInstance");
            if (Directory.Exists(logPath))
            {
                Directory.Delete(logPath, true);
            }

            // A second repair runs on the file after the cache and parameter writes, with the same
            // 30-minute limit.
            esentUtl = Process.Start("esentutl.exe", string.Format("/p /o \"{0}\"", databasePath));
            esentUtl.WaitForExit(Convert.ToInt32(new TimeSpan(0, 30, 0).TotalMilliseconds));

            }
            finally
            {
                // finally runs on success, on an exception and on the early return, so a stopped
                // service is always started again.
                if (serviceIsStarted)
                {
                    Console.WriteLine("Restarting service.");
                    ServiceUtils.StartService(localComputer, "AlbeNix.Email.DataManager", new TimeSpan(0, 5, 0));
                }
            }

            // Skipped by the early return and by exceptions, which pass to Main's catch after the
            // service restart.
            Console.WriteLine("Exiting.");
        }

        #region Shared Members

        /// <summary>
        /// Used only as a signal that Main catches to print the help text. It carries no message or
        /// data.
        /// </summary>
        private class ShowHelpException : Exception
        {
        }

        #endregion
    }
}
