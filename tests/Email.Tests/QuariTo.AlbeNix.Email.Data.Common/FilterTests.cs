using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using Xunit;

namespace Email.Tests.Data
{
    public class FilterTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();

        public void Dispose() { _db.Dispose(); }

        private IFilter AddBlacklist()
        {
            using (TableFilter t = new TableFilter(_db.Installation, _db.Dsm))
                return t.AddFilter(_db.User, _db.Folder, FilterTypeEnum.Email, PredefinedFilterTypeEnum.BlacklistEmail, "Blacklist", "", false, false, 0, Guid.NewGuid(), null);
        }

        [Fact]
        public void AddressEntryIsFoundByTheKeyTheEngineSeeks()
        {
            IFilter filter = AddBlacklist();
            using (TableFilterElem t = new TableFilterElem(_db.Installation, _db.Dsm))
            {
                t.AddFilterElem(_db.User, filter, FilterElemScopeEnum.Global, new FilterExpression("Spam@Example.com", FilterExpressionTypeEnum.Text, false), false, 0, null, Guid.NewGuid());

                // The engine seeks FilterId, Type and the sender's address hash (Filter in QuariTo.AlbeNix.Email.Engine.Common).
                List<DBIndexValueDefinition> key = new List<DBIndexValueDefinition>();
                key.Add(new DBIndexValueDefinition(typeof(int), filter.Id));
                key.Add(new DBIndexValueDefinition(typeof(short), (short)FilterExpressionTypeEnum.Text));
                key.Add(new DBIndexValueDefinition(typeof(int), new EmailAddress("spam@example.COM").AddressHash));
                List<Dictionary<string, object>> rows = t.GetByIndex("FILTER_TYPE_HASH", key);

                Assert.Single(rows);
                Assert.Equal("Spam@Example.com", rows[0]["Data"]);
            }
        }

        [Fact]
        public void UserEntriesAreOnlyListedForTheirUser()
        {
            IFilter filter = AddBlacklist();
            using (TableFilterElem t = new TableFilterElem(_db.Installation, _db.Dsm))
            {
                t.AddFilterElem(_db.User, filter, FilterElemScopeEnum.Global, new FilterExpression("a@example.com", FilterExpressionTypeEnum.Text, false), false, 0, null, Guid.NewGuid());
                t.AddFilterElem(_db.User, filter, FilterElemScopeEnum.User, new FilterExpression("b@example.com", FilterExpressionTypeEnum.Text, false), false, 0, new User("bob@example.com"), Guid.NewGuid());

                Assert.Equal(2, t.FilterElems(filter, new User("bob@example.com")).Count);
                Assert.Single(t.FilterElems(filter, new User("eve@example.com")));
                Assert.Equal(2, t.FilterElems(filter, null).Count);
            }
        }

        [Fact]
        public void UserEntryIsUpdatedThroughXml()
        {
            IFilter filter = AddBlacklist();
            using (TableFilterElem t = new TableFilterElem(_db.Installation, _db.Dsm))
            {
                int id = t.AddFilterElem(_db.User, filter, FilterElemScopeEnum.User, new FilterExpression("b@example.com", FilterExpressionTypeEnum.Text, false), false, 0, new User("bob@example.com"), Guid.NewGuid()).Value;
                StringBuilder xml = new StringBuilder();
                using (XmlWriter w = XmlWriter.Create(xml))
                    t.GetRowsXml(w, id);

                using (XmlReader r = XmlReader.Create(new StringReader(xml.ToString().Replace("<Score>0</Score>", "<Score>5</Score>"))))
                using (XmlWriter w = XmlWriter.Create(new StringBuilder()))
                    t.UpdateRowsXml(r, w, _db.User);

                Assert.Equal(5, t.GetFilterElemById(id).Score);
                Assert.Equal("bob@example.com", t.GetFilterElemById(id).User.Name);
            }
        }

        [Fact]
        public void ActionNotificationKeepsItsTemplateWhenUpdatedThroughXml()
        {
            using (TableTemplate tt = new TableTemplate(_db.Installation, _db.Dsm))
            using (TableGenericAction t = new TableGenericAction(_db.Installation, _db.Dsm))
            {
                ITemplate template = tt.AddTemplate(_db.User, _db.Folder, "Blocked", "", TemplateTypeEnum.Notification, PredefinedTemplateTypeEnum.None,
                    null, TemplateFormatEnum.Plain, null, null, null, null, "Blocked", "", "", "Your message was blocked.", null);
                INotification notification = new Notification(new EmailAddress("admin@example.org"), null,
                    true, template, false, null, false, null, false, null, false, null, false, null, new RecipientList(""));
                int id = t.AddGenericAction(_db.User, _db.Folder, "Block", "", GenericActionTypeEnum.AntiSpamCategory, GenericPrimaryActionEnum.Reject, "",
                    false, null, false, null, false, null, false, false, false, false, false, false, false, false, notification).Id;
                StringBuilder xml = new StringBuilder();
                using (XmlWriter w = XmlWriter.Create(xml))
                    t.GetRowsXml(w, id);

                // The installation id is looked up over a pipe, which a local database has not; an
                // update keeps the stored installation.
                string sent = Regex.Replace(xml.ToString(), "<InstallationId>[0-9]+</InstallationId>", "");
                using (XmlReader r = XmlReader.Create(new StringReader(sent)))
                using (XmlWriter w = XmlWriter.Create(new StringBuilder()))
                    t.UpdateRowsXml(r, w, _db.User);

                Assert.Equal(template.Id, t.GetGenericActionByID(id).Notification.SenderTemplate.Id);
            }
        }

        [Fact]
        public void IpRangeElementsStayWithTheirRange()
        {
            using (TableIpRange tr = new TableIpRange(_db.Installation, _db.Dsm))
            using (TableIPRangeElem te = new TableIPRangeElem(_db.Installation, _db.Dsm))
            {
                IIpRange block = tr.AddIpRange(_db.User, 1, _db.Folder, IpRangeTypeEnum.BlacklistIP, IpRangeScopeEnum.Sender, "Block", "", true, false, null, false);
                IIpRange allow = tr.AddIpRange(_db.User, 2, _db.Folder, IpRangeTypeEnum.WhitelistIP, IpRangeScopeEnum.Sender, "Allow", "", true, false, null, false);
                te.AddIpRangeElem(_db.User, block, IpAddressMaskTypeEnum.IpAddress, IPAddress.Parse("10.1.2.3"), null);
                te.AddIpRangeElem(_db.User, block, IpAddressMaskTypeEnum.IpMask, IPAddress.Parse("192.168.0.0"), IPAddress.Parse("255.255.0.0"));
                te.AddIpRangeElem(_db.User, allow, IpAddressMaskTypeEnum.IpAddress, IPAddress.Parse("127.0.0.1"), null);

                List<IIpRangeElem> elems = te.IpRangeElemsEx(block);
                Assert.Equal(2, elems.Count);
                IIpRangeElem single = elems.Find(e => e.Mask == null);
                Assert.Equal(IPAddress.Parse("10.1.2.3"), single.IpAddress);

                te.DeleteAllIpRangeElems(block);
                Assert.Empty(te.IpRangeElemsEx(block));
                Assert.Single(te.IpRangeElemsEx(allow));
            }
        }
    }
}
