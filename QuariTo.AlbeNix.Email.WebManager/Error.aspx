<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.Error" %>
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
<asp:Label id="lblErrorCaption" runat="server" />
<asp:Button id="btnOk" runat="server" OnClick="btnOk_Click" />
<asp:Panel id="Panel1" runat="server"></asp:Panel>
<asp:Label id="lblErrorMessage" runat="server" />
<uc:StatusBar id="statusBar" runat="server" />
</form>
</body>
</html>
