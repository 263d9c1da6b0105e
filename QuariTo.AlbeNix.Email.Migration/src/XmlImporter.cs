/*
 * Writes a table's rows as XML through TableGeneric. The table becomes one element named after it,
 * each row a ROW element, and each column a VALUE element with a name attribute.
 */
using System.Collections.Generic;

using System.Xml;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using System.Collections;

namespace QuariTo.AlbeNix.Email.Migration {
    public class XmlImporter {
        public void Import(QuariTo.Data.Common.IInstallation installation, string pipe, string xmlFileName) {
        }

        /// <summary>
        /// The caller owns the writer and must have opened an enclosing element or document. This
        /// method closes only the elements it opens.
        /// </summary>
        public void ImportTable(XmlTextWriter xtw, QuariTo.Data.Common.IInstallation installation, string pipe, string tableName) {
            xtw.WriteStartElement(tableName);
            using(TableGeneric db = new TableGeneric(installation, pipe, tableName)) {
                foreach(IDictionary<string, object> row in db.Rows) {
                    xtw.WriteStartElement("ROW");
                    foreach(KeyValuePair<string, object> col in row) {
                        xtw.WriteStartElement("VALUE");
                        xtw.WriteAttributeString("name", col.Key);
                        // A null column still writes a VALUE element, but with only its name
                        // attribute and no content.
                        if(col.Value != null) {
                            xtw.WriteValue(col.Value);
                        }
                        xtw.WriteEndElement();
                    }
                    xtw.WriteEndElement();
                }
            }
            xtw.WriteEndElement();
        }
    }
}
