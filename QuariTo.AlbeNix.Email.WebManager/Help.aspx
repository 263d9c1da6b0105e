<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.Help" %>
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
<asp:Image id="Image1" runat="server" />
<asp:Label id="lblHelp" runat="server" />
<span id="lblPageTitle" runat="server"></span>
<input type="hidden" id="HdnResourceKey" runat="server" />
<uc:LinkTable id="userMenu" runat="server" />
<asp:Repeater id="Repeater" runat="server" DataSourceID="xmlDataSource">
<ItemTemplate><h3><%# XPath("@title") %></h3><p><%# XPath("@text") %></p></ItemTemplate>
</asp:Repeater>
<asp:XmlDataSource id="xmlDataSource" runat="server" />
<uc:StatusBar id="statusBar" runat="server" />
</form>
</body>
</html>
