<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.ChallengeResponse.error" %>
<html>
<body>
<form id="Form1" runat="server">
<h2 id="lblPageTitle" runat="server"></h2>
<p id="lblMessage" runat="server"></p>
<p id="lblFooter" runat="server"></p>
</form>
</body>
</html>
