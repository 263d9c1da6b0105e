using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Signatures.Tests.Admin.EmailPlatforms
{
    [Collection("Signatures admin console")]
    public class CredentialsSettingsTests
    {
        private readonly SignaturesAdminFixture _f;

        public CredentialsSettingsTests(SignaturesAdminFixture f) { _f = f; }

        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(o);
            }
            return default(T);
        }

        // The rule components are licensed: loaded by file name as the console's loader does, their
        // task pad's Settings is clicked and the credentials page that it opens is handed to use.
        private void Settings(string dll, Action<Control, Form> use)
        {
            Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll));
            IAlbeNixSignaturesComponent component = (IAlbeNixSignaturesComponent)Activator.CreateInstance(
                assembly.GetType("QuariTo.AlbeNix.Signatures.Admin.Component.AlbeNixComponent"), _f.Connected(), new Node());
            ucBaseTaskpad taskpad = component.GetDefaultTaskpad(null, component);
            taskpad.Folder = component.ParentFolder;
            _f.Form.Controls.Add(taskpad);
            Control page = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form properties = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmProperties);
                if (properties == null) return;
                timer.Stop();
                page = Field<Control[]>(properties, "_pages").First();
                use(page, properties);
            };
            timer.Start();
            try
            {
                Field<Button>(taskpad, "btnSettings").PerformClick();
            }
            finally
            {
                timer.Dispose();
                _f.Form.Controls.Remove(taskpad);
            }
            Assert.Equal(assembly.GetType("QuariTo.AlbeNix.Signatures.Admin.Component.ucCredentials"), page.GetType());
        }

        private ISetting Setting(string name)
        {
            IAlbeNixSignaturesInstallation installation = _f.Connected();
            using (TableSettings settings = new TableSettings(installation, installation.AlbeNixComputer.Pipes.Configuration))
            {
                settings.FlushCache();
                return settings.GetSettingByName(name);
            }
        }

        [Fact]
        public void TheGoogleAppsDomainAndAccountEnteredInSettingsAreWhatTheEngineReads()
        {
            Settings("AlbeNix.Signatures.Admin.Component.GoogleApps.dll", (page, properties) =>
            {
                Field<Control>(page, "txtDomain").Text = "corp.example";
                Field<Control>(page, "txtUser").Text = "admin@corp.example";
                Field<Control>(page, "txtPassword").Text = "secret";
                Field<Button>(properties, "btnOK").PerformClick();
            });

            IGoogleAppsOptions options = (IGoogleAppsOptions)Setting("PPS_GOOGLEAPPS_OPTIONS").Data;
            Assert.Equal("corp.example", options.Domain);
            Assert.Equal("admin@corp.example", options.Credentials.UserName);
        }

        [Fact]
        public void TheOffice365AccountSignedInWithOkIsStoredAndShownAgain()
        {
            Settings("AlbeNix.Signatures.Admin.Component.Office365.dll", (page, properties) =>
            {
                Field<Control>(page, "txtUser").Text = "admin@corp.example";
                Field<Control>(page, "txtPassword").Text = "secret";
                Field<Button>(properties, "btnOK").PerformClick();
            });

            string shown = null;
            Settings("AlbeNix.Signatures.Admin.Component.Office365.dll", (page, properties) =>
            {
                shown = Field<Control>(page, "txtUser").Text;
                Field<Button>(properties, "btnCancel").PerformClick();
            });

            Assert.Equal("admin@corp.example", ((IOffice365Options)Setting("PPS_OFFICE365_OPTIONS").Data).Credentials.UserName);
            Assert.Equal("admin@corp.example", shown);
        }
    }
}
