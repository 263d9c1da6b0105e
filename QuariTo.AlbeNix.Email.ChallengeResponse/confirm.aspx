<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.ChallengeResponse.WebForm1" %>
<html>
<body>
<form id="Form1" runat="server">
<h2 id="lblPageTitle" runat="server"></h2>
<p id="lblMessage" runat="server"></p>
<table>
<tr><th id="lblDateTitle" runat="server"></th><td id="lblDate" runat="server"></td></tr>
<tr><th id="lblFromTitle" runat="server"></th><td id="lblFrom" runat="server"></td></tr>
<tr><th id="lblToTitle" runat="server"></th><td id="lblTo" runat="server"></td></tr>
<tr><th id="lblCcTitle" runat="server"></th><td id="lblCc" runat="server"></td></tr>
<tr><th id="lblSubjectTitle" runat="server"></th><td id="lblSubject" runat="server"></td></tr>
</table>
<p><img src="JpegImage.aspx" alt="code" /></p>
<p><asp:LinkButton id="linkRefresh" runat="server" OnClick="linkRefresh_Click" /></p>
<p><asp:TextBox id="txtCaptcha" runat="server" /> <asp:Button id="btnOK" runat="server" /></p>
<p><asp:Label id="lblInvalidCaptcha" runat="server" Visible="false" /></p>
<p id="lblFooter" runat="server"></p>
</form>
</body>
</html>
