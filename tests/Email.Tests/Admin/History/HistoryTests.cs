extern alias HistoryAdmin;
using System;
using System.Linq;
using System.Net;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.History;
using QuariTo.Common;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using H = HistoryAdmin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class HistoryTests
    {
        private readonly AdminFixture _f;

        public HistoryTests(AdminFixture f)
        {
            _f = f;
        }

        [Fact]
        public void TaskpadShowsTheMessagesOfTheDataManagersHistoryList()
        {
            using (RemoteLists lists = new RemoteLists(_f, AlbeNixDB.CreateHistoryDatabase))
            {
                int installationId = _f.Connected().Id;
                using (TableHistoryEx history = new TableHistoryEx(lists.Computer, lists.Data))
                {
                    history.PrepareTable(installationId, 100);
                    history.UpdateNextHistoryEntry(installationId, DateTime.Now, TimeSpan.FromMilliseconds(40), IPAddress.Parse("192.0.2.7"), new EmailAddress("anna@example.com"),
                        new RecipientList("bob@example.com"), "Quarterly figures", 12, HistoryFromActionEnum.Message, "", HistoryToActionEnum.Deliver, "", "",
                        BinarySerialize.ToBuffer("<ROOT><AGENT><MESSAGE subject=\"Quarterly figures\"><ANTISPAM checked=\"true\" score=\"7\"/></MESSAGE></AGENT></ROOT>"));
                }
                lists.Publish(new HistoryListEx(lists.Log, lists.Data));
                IAlbeNixEmailInstallation installation = lists.Connected();

                H.AlbeNixComponent component = new H.AlbeNixComponent(installation, new Node());
                Assert.Null(component.ParentComponentName);
                H.ucDefTaskpad taskpad = (H.ucDefTaskpad)component.GetDefaultTaskpad(null, component);
                taskpad.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
                taskpad.Folder = component.ParentFolder;
                taskpad.UpdateSecurity();
                taskpad.UpdateInformation();
                DataRow row = RuleWizard.Field<GridControl>(taskpad, "gridItems").DataRows.Cast<DataRow>().Single();
                Assert.Equal("anna@example.com", row.Cells["SENDER"].Value);
                Assert.Equal("bob@example.com", row.Cells["RECIPIENTS"].Value);
                Assert.Equal("Quarterly figures", row.Cells["SUBJECT"].Value);
                Assert.Equal("192.0.2.7", row.Cells["IP_ADDRESS"].Value);

                // its details: the message and its anti-spam report, through the XSLT views
                GridControl grid = RuleWizard.Field<GridControl>(taskpad, "gridItems");
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(row);
                Xceed.SmartUI.Controls.TabStrip.SmartTabStrip tabs = RuleWizard.Field<Xceed.SmartUI.Controls.TabStrip.SmartTabStrip>(taskpad, "tsDetails");
                Assert.Equal(2, tabs.Items.Count);
                Assert.Contains("subject: Quarterly figures", (string)tabs.Items[0].Tag);
                Assert.DoesNotContain("score", (string)tabs.Items[0].Tag);
                Assert.Contains("score: 7", (string)tabs.Items[1].Tag);
            }
        }

        // a record whose XML holds a comment among an element's children opens its details dialog
        [Fact]
        public void DetailsOfARecordWithACommentOpen()
        {
            using (frmDetails details = new frmDetails(new[] { XmlUtils.LoadXmlDocumentXml("<ROOT><AGENT><!-- checked --><MESSAGE subject=\"Quarterly figures\"/></AGENT></ROOT>") }))
            {
                Node root = (Node)RuleWizard.Field<SmartTreeView>(details, "treeviewItems").Items[0];
                Assert.Equal("ROOT", root.Text);
                Assert.Equal(new[] { " checked ", "MESSAGE" }, ((Node)root.Items[0]).Items.Cast<Node>().Select(n => n.Text));
            }
        }
    }
}
