<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.MessageDetail" %>
<%@ Register TagPrefix="uc" TagName="CustomAction" Src="~/UserControls/CustomActionUserControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Navigator" Src="~/UserControls/NavigatorUserControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="StatusBar" Src="~/UserControls/StatusBarUserControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="LinkTable" Src="~/UserCntlLinkTable.ascx" %>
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
<input type="hidden" id="hidPlainTextLabel" runat="server" />
<input type="hidden" id="hidHTMLLabel" runat="server" />
<input type="hidden" id="hidSourceLabel" runat="server" />
<input type="hidden" id="hidHeaderLabel" runat="server" />
<input type="hidden" id="hidHTMLLoadWarningLabel" runat="server" />
<input type="hidden" id="hidDateFormat" runat="server" />
<input type="hidden" id="hidPlainText" runat="server" />
<input type="hidden" id="hidHtml" runat="server" />
<input type="hidden" id="hidHeader" runat="server" />
<uc:LinkTable id="userMenu" runat="server" />
<div id="containerArea" runat="server">
<asp:Label id="lblMoreActionErrorMsg" runat="server" />
</div>
<div id="gridTopPagination" runat="server">
<uc:CustomAction id="customActionTop" runat="server" />
<uc:Navigator id="navigatorTop" runat="server" />
<asp:Label id="lbl_Date" runat="server" />
<asp:Label id="lblDate" runat="server" />
<asp:Label id="lbl_Sender" runat="server" />
<asp:Label id="lblFrom" runat="server" />
<asp:Label id="lbl_Recipient" runat="server" />
<asp:Label id="lblTo" runat="server" />
<asp:Label id="lbl_CC" runat="server" />
<asp:Label id="lblCC" runat="server" />
<asp:Label id="lbl_Subject" runat="server" />
<asp:Label id="lblSubject" runat="server" />
<asp:Label id="lbl_Attachment" runat="server" />
<asp:Label id="lblAttachments" runat="server" />
<span id="txtMessageBody" runat="server"></span>
<uc:StatusBar id="statusBar" runat="server" />
</div>
</form>
</body>
</html>
