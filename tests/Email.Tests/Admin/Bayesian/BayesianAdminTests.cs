extern alias BayesianAdmin;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using Y = BayesianAdmin::QuariTo.AlbeNix.Email.Admin.Component;
using YC = BayesianAdmin::QuariTo.AlbeNix.Email.Admin.Common;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class BayesianAdminTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly Y.AlbeNixComponent _component;

        public BayesianAdminTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new Y.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void TaskPadCreatesTheFilterSettingsAndItsPageSavesTheCategory()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BAYESIAN_NAME"), _component.ParentFolder.Name);
            Assert.IsType<Y.ucDefTaskpad>(DialogAnswer.OpenTaskpad(_component));

            ISetting setting;
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                setting = settings.GetSettingByName("PPE_BAYESIAN");
            Assert.False(((IBayesianFilter)setting.Data).EnableProtection);

            ucBaseWizard[] pages = DialogAnswer.Properties(_component, setting, _component.GetPropertyPages(null));
            Assert.IsType<YC.ucStep_Bayesian>(pages[0]);
            Assert.False(pages[0].ValidateData(false));
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Bayesian spam");
            RuleWizard.Field<WinTextBox>(pages[0], "txtCategory").Tag = category;
            Assert.True(pages[0].ValidateData(false));
            Assert.True(pages[0].SavePropertyData());

            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.Equal(category.Id, ((IBayesianFilter)settings.GetSettingByName("PPE_BAYESIAN").Data).GenericActionId);
        }

        [Fact]
        public void ImportedCsvMessagesAreLearnedOnTheirSide()
        {
            // the store of a new installation, as the filter's tests make it
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Email.Tests.Bayesian.BayesianFilterTests).TypeHandle);
            DialogAnswer.OpenTaskpad(_component);
            string run = Guid.NewGuid().ToString("N").Substring(0, 8), csv = Path.GetTempFileName();
            // the export's columns are tab-separated
            File.WriteAllText(csv, "Subject\tBody\r\noffer" + run + "\tcheap" + run + " pills" + run + "\r\n");
            try
            {
                Assert.True(Y.BayeisanImportUtils.ImportCSV(_installation, null, csv, false));
            }
            finally
            {
                File.Delete(csv);
            }
            long ham, spam;
            using (IDataSession ds = CommonData.CachedData.DataSession)
                CommonData.CachedData.GetTokenCounters(ds, "cheap" + run, CommonData.CachedData.GetLanguageForCharset(ds, null), out ham, out spam);
            Assert.Equal(0, ham);
            Assert.Equal(1, spam);
        }

        // Answers WebDAV requests on a local port with answer(url, "METHOD /path"); a SEARCH whose body is not
        // declared text/xml is refused with 400.
        private static void ServeWebDav(Func<string, string, string> answer, Action<string> call)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = String.Format("http://127.0.0.1:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                Thread server = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext c = listener.GetContext();
                            if (c.Request.HttpMethod == "SEARCH" && c.Request.ContentType != "text/xml")
                                c.Response.StatusCode = 400;
                            byte[] bytes = Encoding.UTF8.GetBytes(answer(url, c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath));
                            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            c.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });
                server.IsBackground = true;
                server.Start();
                try { call(url); }
                finally { listener.Stop(); }
            }
        }

        private static string Listing(params string[] hrefs)
        {
            return "<a:multistatus xmlns:a='DAV:'>" + string.Concat(hrefs.Select(h => "<a:response><a:href>" + h + "</a:href></a:response>")) + "</a:multistatus>";
        }

        [Fact]
        public void ImportedWebDavFolderMessagesAreLearnedOnTheirSide()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Email.Tests.Bayesian.BayesianFilterTests).TypeHandle);
            DialogAnswer.OpenTaskpad(_component);
            string run = Guid.NewGuid().ToString("N").Substring(0, 8), error = null;
            bool imported = false;
            ServeWebDav((url, request) => request.StartsWith("SEARCH") ? Listing(url + "spam/m1.eml")
                : "Subject: offer" + run + "\r\nContent-Type: text/plain; charset=us-ascii\r\n\r\ncheap" + run + " pills" + run + "\r\n",
                url => imported = Y.BayeisanImportUtils.ImportWebDAV(_installation, null, url + "spam/", "", "", "", false, false, false, false, out error));
            Assert.True(imported, error);
            long ham, spam;
            using (IDataSession ds = CommonData.CachedData.DataSession)
                CommonData.CachedData.GetTokenCounters(ds, "cheap" + run, CommonData.CachedData.GetLanguageForCharset(ds, null), out ham, out spam);
            Assert.Equal(0, ham);
            Assert.Equal(1, spam);
        }

        // A folder whose listing cannot be fetched is reported, not imported as an empty folder.
        [Fact]
        public void WebDavImportReportsAFolderItCannotList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Email.Tests.Bayesian.BayesianFilterTests).TypeHandle);
            DialogAnswer.OpenTaskpad(_component);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = String.Format("http://127.0.0.1:{0}/spam/", ((IPEndPoint)probe.LocalEndpoint).Port), error;
            probe.Stop();
            Assert.False(Y.BayeisanImportUtils.ImportWebDAV(_installation, null, url, "", "", "", false, false, false, false, out error));
            Assert.NotEqual("", error);
        }

        // The import's public folder browser lists the folders that a SEARCH returns.
        [Fact]
        public void PublicFolderBrowserListsTheWebDavFolders()
        {
            ServeWebDav((url, request) => Listing(request == "SEARCH /Public" ? new[] { url + "Public/Spam/" } : new string[0]), url =>
            {
                using (frmBrowseForPublicFolderWebDav browse = new frmBrowseForPublicFolderWebDav(_installation, "", ""))
                {
                    string error;
                    Assert.True(browse.FillList(new Uri(url).Authority, "", "", "", "", true, false, false, out error), error);
                    Node spam = (Node)RuleWizard.Field<SmartTreeView>(browse, "treeviewItems").Items[0].Items[0];
                    Assert.Equal("Spam", spam.Text);
                }
            });
        }
    }
}
