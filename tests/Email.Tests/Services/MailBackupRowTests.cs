using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QuariTo.AlbeNix.Email.MailBackup;
using Xunit;

namespace Email.Tests.Services
{
    /// <summary>The row MailBackupProcessor inserts into SQL Server for one table of a .ppx backup file.</summary>
    public class MailBackupRowTests
    {
        private static XmlDataField Field(XmlDataTable table, string name, SqlDbType type, XmlDataFieldEncodingTypes encoding, bool parameter, string value)
        {
            XmlDataField field = new XmlDataField(table, name, type, -1, encoding, XmlDataFieldCompressionTypes.None, "", false, parameter);
            field.Value = value;
            table.Fields.Add(field);
            return field;
        }

        [Fact]
        public void InsertHoldsDecodedValuesAndTheMessageAsParameter()
        {
            byte[] message = Encoding.ASCII.GetBytes("Subject: hi\r\n\r\nbody");
            XmlDataTable table = new XmlDataTable("MESSAGES");
            Field(table, "SUBJECT", SqlDbType.NVarChar, XmlDataFieldEncodingTypes.Base64, false, Convert.ToBase64String(Encoding.Unicode.GetBytes("Bob's report")));
            Field(table, "SENT", SqlDbType.DateTime, XmlDataFieldEncodingTypes.Binary, false, "20240503142000");
            Field(table, "RFC822_SIZE", SqlDbType.Int, XmlDataFieldEncodingTypes.Binary, false, "0");
            Field(table, "RFC822_MSG", SqlDbType.Image, XmlDataFieldEncodingTypes.Base64, true, Convert.ToBase64String(message));

            Assert.Equal("INSERT INTO MESSAGES (SUBJECT,SENT,RFC822_SIZE,RFC822_MSG)\r\nVALUES ('Bob''s report','" + new DateTime(2024, 5, 3, 14, 20, 0)
                + "'," + message.Length + ",@RFC822_MSG)\r\n", table.InsertString);
            SqlParameter p = Assert.Single(table.ParameterList);
            Assert.Equal("@RFC822_MSG", p.ParameterName);
            Assert.Equal(message, (byte[])p.Value);
        }

        [Fact]
        public void ValueParametersHoldTheDecodedFieldValues()
        {
            XmlDataTable table = new XmlDataTable("MESSAGES");
            XmlDataField size = Field(table, "RFC822_SIZE", SqlDbType.Int, XmlDataFieldEncodingTypes.Binary, false, "42");
            XmlDataField sent = Field(table, "SENT", SqlDbType.DateTime, XmlDataFieldEncodingTypes.Binary, false, "20240503142000");

            SqlParameter p = size.GetValueParameter();
            Assert.Equal(size.InsertFieldName, p.ParameterName);
            Assert.Equal(42, p.Value);
            Assert.Equal(new DateTime(2024, 5, 3, 14, 20, 0), sent.GetValueParameter().Value);
        }
    }
}
