<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.UserCntlSearch" %>
<asp:TextBox id="txtSearch" runat="server" />
<asp:ImageButton id="btnSearch" runat="server" OnClick="btnSearch_Click" />
<a href="#" id="lnkAdvancedSearch" runat="server"></a>
