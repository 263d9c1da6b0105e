namespace QuariTo.AlbeNix.Email.WebManager
{
	public partial class MessageDetail
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPlainTextLabel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidHTMLLabel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSourceLabel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidHeaderLabel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidHTMLLoadWarningLabel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidDateFormat;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPlainText;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidHtml;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidHeader;
		protected UserCntlLinkTable userMenu;
		protected System.Web.UI.HtmlControls.HtmlGenericControl containerArea;
		protected System.Web.UI.WebControls.Label lblMoreActionErrorMsg;
		protected System.Web.UI.HtmlControls.HtmlGenericControl gridTopPagination;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.CustomActionUserControl customActionTop;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.NavigatorUserControl navigatorTop;
		protected System.Web.UI.WebControls.Label lbl_Date;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Label lbl_Sender;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.Label lbl_Recipient;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.Label lbl_CC;
		protected System.Web.UI.WebControls.Label lblCC;
		protected System.Web.UI.WebControls.Label lbl_Subject;
		protected System.Web.UI.WebControls.Label lblSubject;
		protected System.Web.UI.WebControls.Label lbl_Attachment;
		protected System.Web.UI.WebControls.Label lblAttachments;
		protected System.Web.UI.HtmlControls.HtmlGenericControl txtMessageBody;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.StatusBarUserControl statusBar;
	}
}
