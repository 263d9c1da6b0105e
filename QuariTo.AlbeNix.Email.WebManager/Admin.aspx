<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.Admin" %>
<%@ Register TagPrefix="uc" TagName="CustomAction" Src="~/UserControls/CustomActionUserControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Navigator" Src="~/UserControls/NavigatorUserControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="StatusBar" Src="~/UserControls/StatusBarUserControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="LinkTable" Src="~/UserCntlLinkTable.ascx" %>
<%@ Register TagPrefix="uc" TagName="Search" Src="~/UserCntlSearch.ascx" %>
<html>
<head><title>AlbeNix Email</title>
<script type="text/javascript">
function SetCookieValue(name, value) { document.cookie = name + "=" + escape(value); }
function SelectMessage(box) {
  var s = document.getElementById("hidSelectedMessages"), l = s.value ? s.value.split(",") : [];
  var i = l.indexOf(box.value); if (box.checked && i < 0) l.push(box.value); if (!box.checked && i >= 0) l.splice(i, 1);
  s.value = l.join(",");
}
function SetAction(action) { document.getElementById("hidAction").value = action; return true; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<span id="lblPageTitle" runat="server"></span>
<input type="hidden" id="hidCurrentSortColumn" runat="server" />
<input type="hidden" id="hidCurrentSortOrder" runat="server" />
<input type="hidden" id="hidSelectedFolderFilter" runat="server" />
<input type="hidden" id="hidSearchFreeTextSearch" runat="server" />
<input type="hidden" id="hidSearchAdvShow" runat="server" />
<input type="hidden" id="hidSearchAdvCancel" runat="server" />
<input type="hidden" id="hidSearchAdvSender" runat="server" />
<input type="hidden" id="hidSearchAdvRecipient" runat="server" />
<input type="hidden" id="hidSearchAdvCc" runat="server" />
<input type="hidden" id="hidSearchAdvSubject" runat="server" />
<input type="hidden" id="hidSearchAdvAttachment" runat="server" />
<input type="hidden" id="hidSearchAdvDateFrom" runat="server" />
<input type="hidden" id="hidSearchAdvDateTo" runat="server" />
<input type="hidden" id="hidSearchAdvFolder" runat="server" />
<input type="hidden" id="hidSearchAdvFldRecursive" runat="server" />
<input type="hidden" id="hidSearchAdvReturnAll" runat="server" />
<input type="hidden" id="hidSearchAdvReturnCount" runat="server" />
<input type="hidden" id="hidMessageNoMessagesSelected" runat="server" />
<input type="hidden" id="hidPageSize" runat="server" />
<input type="hidden" id="hidCurrentLanguage" runat="server" />
<asp:TextBox id="hidSelectedMessages" runat="server" />
<asp:TextBox id="hidAction" runat="server" />
<input type="hidden" id="hidDateFormat" runat="server" />
<asp:Label id="lblConfirmationMsg" runat="server" />
<uc:LinkTable id="userMenu" runat="server" />
<asp:ValidationSummary id="ValSummary" runat="server" />
<asp:Label id="lblFolderID" runat="server" />
<asp:Label id="lblSelectFolder" runat="server" />
<asp:DropDownList id="cmbFolderList" runat="server" OnSelectedIndexChanged="cmbFolderList_SelectedIndexChanged" AutoPostBack="true" />
<div id="advancedsearch" runat="server">
<span id="lblGeneralData" runat="server"></span>
<asp:Label id="lblSender" runat="server" />
<asp:TextBox id="txtSearchSender" runat="server" />
<asp:Label id="lblRecipient" runat="server" />
<asp:TextBox id="txtSearchRecipient" runat="server" />
<asp:Label id="lblCC" runat="server" />
<asp:TextBox id="txtSearchCC" runat="server" />
<asp:Label id="lblSubject" runat="server" />
<asp:TextBox id="txtSearchSubject" runat="server" />
<asp:Label id="lblAttachment" runat="server" />
<asp:TextBox id="txtSearchAttachment" runat="server" />
<span id="lblFilterByDate" runat="server"></span>
<asp:Label id="lblDateFrom" runat="server" />
<asp:TextBox id="txtSearchDateFrom" runat="server" />
<asp:Label id="lblDateTo" runat="server" />
<asp:TextBox id="txtSearchDateTo" runat="server" />
<span id="lblFilterByLocation" runat="server"></span>
<asp:Label id="lblSearchFolder" runat="server" />
<select id="cmbsearchFolder" runat="server"></select>
<asp:CheckBox id="chkSearchRecursive" runat="server" />
<asp:Label id="lblSearchRecursive" runat="server" />
<span id="lblFilterByQuantity" runat="server"></span>
<asp:RadioButton id="rdFindAllResult" runat="server" />
<asp:Label id="lblFindAllResults" runat="server" />
<asp:RadioButton id="rdFindMaxEntry" runat="server" />
<asp:Label id="lblFindMaxEntry" runat="server" />
<asp:TextBox id="txtFindMaxEntry" runat="server" />
<asp:Label id="lblResults" runat="server" />
<asp:CompareValidator id="valFromDate" runat="server" ControlToValidate="txtSearchDateFrom" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
<asp:CompareValidator id="valToDate" runat="server" ControlToValidate="txtSearchDateTo" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
<asp:CompareValidator id="valMaxEntries" runat="server" ControlToValidate="txtFindMaxEntry" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" Text="*" />
<input type="button" id="btnAdvFindClear" runat="server" value="btnAdvFindClear" />
<input type="button" id="btnAdvFindClose" runat="server" value="btnAdvFindClose" />
<asp:Button id="btnAdvFind" runat="server" OnClick="btnAdvFind_Click" />
</div>
<div id="gridTopPagination" runat="server">
<uc:CustomAction id="customActionTop" runat="server" />
<asp:Label id="lblMessages" runat="server" />
<asp:Label id="lblStartIndex" runat="server" />
<asp:Label id="lblNoMessagesSeparator" runat="server" />
<asp:Label id="lblEndIndex" runat="server" />
<asp:Label id="lblOf" runat="server" />
<asp:Label id="lblTotalMsg" runat="server" />
<uc:Navigator id="navigatorTop" runat="server" />
<asp:Repeater id="rpt" runat="server">
<HeaderTemplate><table border="1"><tr><th></th><th>%GRIDHEADER_DATE%</th><th>%GRIDHEADER_SENDER%</th><th>%GRIDHEADER_RECIPIENT%</th><th>%GRIDHEADER_SUBJECT%</th><th>%GRIDHEADER_FOLDER%</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><input type="checkbox" value="<%# Eval("Guid") %>" onclick="SelectMessage(this)" /></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("DateSent"))) %></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Sender"))) %></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("To"))) %></td><td><%# "<a href=\"MessageDetail.aspx?id=" + Eval("Guid") + "\">" + HttpUtility.HtmlEncode(Convert.ToString(Eval("Subject"))) + "</a>" %></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("MonitoringFolderName"))) %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
</div>
<div id="gridBottomPagination" runat="server">
<uc:CustomAction id="customActionBottom" runat="server" />
<asp:Label id="lblMessages2" runat="server" />
<asp:Label id="lblStartIndex2" runat="server" />
<asp:Label id="lblNoMessagesSeparator2" runat="server" />
<asp:Label id="lblEndIndex2" runat="server" />
<asp:Label id="lblOf2" runat="server" />
<asp:Label id="lblTotalMsg2" runat="server" />
<uc:Navigator id="navigatorBottom" runat="server" />
<span id="lblNoMessagesFound" runat="server"></span>
<uc:StatusBar id="statusBar" runat="server" />
<uc:Search id="UserCntlSearch1" runat="server" />
</div>
</form>
</body>
</html>
