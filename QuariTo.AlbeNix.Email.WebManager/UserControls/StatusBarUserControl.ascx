<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.UserControls.StatusBarUserControl" %>
<asp:Label id="loggedUser" runat="server" />
