/*
 * Codes for how a field value is encoded in the backup XML and which compression it targets.
 */
using System.Data.SqlClient;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Zip;
namespace QuariTo.AlbeNix.Email.MailBackup
{
	public enum XmlDataFieldEncodingTypes
	{
		Binary = 0,
		Base64 = 1
	}

	public enum XmlDataFieldCompressionTypes
	{
		None = 0,
		Zip = 1
	}
}
