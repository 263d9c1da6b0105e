<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.UserControls.NavigatorUserControl" %>
<asp:MultiView id="navigatorMultiView" runat="server" ActiveViewIndex="0">
<asp:View id="paginationView" runat="server">
<asp:Button id="btnFirst" runat="server" OnClick="OnFirst" />
<asp:Button id="btnPrevious" runat="server" OnClick="OnPrevious" />
<asp:Button id="btnNext" runat="server" OnClick="OnNext" />
<asp:Button id="btnLast" runat="server" OnClick="OnLast" />
</asp:View>
<asp:View id="nextPrevView" runat="server">
<asp:LinkButton id="lnkPrevMsg" runat="server" OnClick="OnLinkPrev" />
<asp:LinkButton id="lnkNextMsg" runat="server" OnClick="OnLinkNext" />
</asp:View>
</asp:MultiView>
