<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.ChallengeResponse.notfound" %>
<html>
<body>
<form id="Form1" runat="server">
<h2 id="lblPageTitle" runat="server"></h2>
<table id="tableMain" runat="server"><tr><td><p id="lblMessage" runat="server"></p></td></tr></table>
<p id="lblFooter" runat="server"></p>
</form>
</body>
</html>
