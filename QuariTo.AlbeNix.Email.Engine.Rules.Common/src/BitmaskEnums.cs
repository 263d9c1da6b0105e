using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
	/// <summary>The body format bits the rule conditions test on the parser's EmailBodyFormat.</summary>
	public enum EmailBodyFormatBitmaskEnum
	{
		PlainText = EmailBodyTypeEnum.PlainText,
		HTML = EmailBodyTypeEnum.Html,
		RichText = EmailBodyTypeEnum.Rtf
	}

	/// <summary>The delivery report bits the rule conditions test on a recipient's DSN request.</summary>
	public enum ConfigurationReportsBitmaskEnum
	{
		SuccessfulDeliveryReport = RecipientDsnRequestedEnum.SUCCESS,
		NonDeliveryReportYes = RecipientDsnRequestedEnum.FAILURE,
		NonDeliveryReportNo = RecipientDsnRequestedEnum.NEVER
	}
}
