<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.WhiteList" %>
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
<uc:LinkTable id="userMenu" runat="server" />
<span id="lblWListHeader" runat="server"></span>
<span id="lblWListFooter" runat="server"></span>
<asp:TextBox id="txtList" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
<asp:RequiredFieldValidator id="valEmailDomain" runat="server" ControlToValidate="txtList"  Display="Dynamic" Text="*" />
<asp:Button id="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
<asp:Button id="btnReset" runat="server" OnClick="btnReset_Click" />
<uc:StatusBar id="statusBar" runat="server" />
</form>
</body>
</html>
