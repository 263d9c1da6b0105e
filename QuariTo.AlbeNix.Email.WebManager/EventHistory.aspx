<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.EventHistory" %>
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
<uc:Search id="UserCntlSearch1" runat="server" />
<span id="lblPageTitle" runat="server"></span>
<input type="hidden" id="hidCurrentSortColumn" runat="server" />
<input type="hidden" id="hidCurrentSortOrder" runat="server" />
<input type="hidden" id="hidSearchFreeTextSearch" runat="server" />
<input type="hidden" id="hidSearchAdvShow" runat="server" />
<input type="hidden" id="hidSearchAdvCancel" runat="server" />
<input type="hidden" id="hidSearchAdvEvent" runat="server" />
<input type="hidden" id="hidSearchAdvType" runat="server" />
<input type="hidden" id="hidSearchAdvDateFrom" runat="server" />
<input type="hidden" id="hidSearchAdvDateTo" runat="server" />
<input type="hidden" id="hidMessageNoMessagesSelected" runat="server" />
<input type="hidden" id="hidPageSize" runat="server" />
<input type="hidden" id="hidCurrentLanguage" runat="server" />
<input type="hidden" id="hidDateFormat" runat="server" />
<uc:LinkTable id="userMenu" runat="server" />
<asp:ValidationSummary id="ValSummary" runat="server" />
<div id="advancedsearch" runat="server">
<span id="lblFilterByDate" runat="server"></span>
<asp:Label id="lblDateFrom" runat="server" />
<asp:TextBox id="txtSearchDateFrom" runat="server" />
<asp:Label id="lblDateTo" runat="server" />
<asp:TextBox id="txtSearchDateTo" runat="server" />
<span id="lblFilterByEvent" runat="server"></span>
<asp:Label id="lblEvent" runat="server" />
<asp:TextBox id="txtSearchEvent" runat="server" />
<asp:Label id="lblEventType" runat="server" />
<select id="cmbSearchEventType" runat="server"></select>
<asp:CompareValidator id="valFromDate" runat="server" ControlToValidate="txtSearchDateFrom" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
<asp:CompareValidator id="valToDate" runat="server" ControlToValidate="txtSearchDateTo" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
<input type="button" id="btnAdvFindClear" runat="server" value="btnAdvFindClear" />
<input type="button" id="btnAdvFindClose" runat="server" value="btnAdvFindClose" />
<asp:Button id="btnAdvFind" runat="server" OnClick="btnAdvFind_Click" />
</div>
<div id="gridTopPagination" runat="server">
</div>
<div id="gridBottomPagination" runat="server">
<uc:CustomAction id="customActionTop" runat="server" />
<uc:CustomAction id="customActionBottom" runat="server" />
<asp:Label id="lblMessages" runat="server" />
<asp:Label id="lblStartIndex" runat="server" />
<asp:Label id="lblNoMessagesSeparator" runat="server" />
<asp:Label id="lblEndIndex" runat="server" />
<asp:Label id="lblOf" runat="server" />
<asp:Label id="lblTotalMsg" runat="server" />
<asp:Label id="lblMessages2" runat="server" />
<asp:Label id="lblStartIndex2" runat="server" />
<asp:Label id="lblNoMessagesSeparator2" runat="server" />
<asp:Label id="lblEndIndex2" runat="server" />
<asp:Label id="lblOf2" runat="server" />
<asp:Label id="lblTotalMsg2" runat="server" />
<uc:Navigator id="navigatorTop" runat="server" />
<uc:Navigator id="navigatorBottom" runat="server" />
<asp:Repeater id="rpt" runat="server">
<HeaderTemplate><table border="1"><tr><th></th><th>%GRIDHEADER_MESSAGE%</th><th>%GRIDHEADER_TYPE%</th><th>%GRIDHEADER_DATE%</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><input type="checkbox" value="<%# Eval("Id") %>" onclick="SelectMessage(this)" /></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Description"))) %></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("TypeDescription"))) %></td><td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("Date"))) %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<span id="lblNoMessagesFound" runat="server"></span>
<uc:StatusBar id="statusBar" runat="server" />
</div>
</form>
</body>
</html>
