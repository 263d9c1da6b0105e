/*
 * A stored message template with folder, type and predefined type, sender address and format, and
 * subject, HTML, RTF and plain bodies, each with its own Encoding, plus attachment names.
 */
using System.Text;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ITemplate: ITableRecord
	{
		#region Properties

		IInstallation Installation { get; }

		IAdminFolder Folder { get; set; }
		string Name { get; set; }
		string Description { get; set; }

		TemplateTypeEnum Type { get; set; }
		/// <summary>
		/// PredefinedTemplateTypeEnum's aliases all reduce to None or ChallengeRespone.
		/// </summary>
		PredefinedTemplateTypeEnum PredefinedType { get; set; }

		IEmailAddress From { get; set; }
		TemplateFormatEnum Format { get; set; }

		Encoding SubjectEncoding { get; set; }

		Encoding HtmlEncoding { get; set; }

		Encoding RtfEncoding { get; set; }

		Encoding PlainEncoding { get; set; }

		string Subject { get; set; }
		string Html { get; set; }
		string Rtf { get; set; }
		string Plain { get; set; }

		IAttachmentNameList Attachments { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }
		#endregion
	}
}
