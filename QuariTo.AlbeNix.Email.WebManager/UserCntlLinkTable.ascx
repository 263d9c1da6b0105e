<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.UserCntlLinkTable" %>
<div id="liWebManager" runat="server">
<asp:LinkButton id="lnkWebManager" runat="server" OnClick="lnkWebManager_Click" />
</div>
<div id="liAdmin" runat="server">
<asp:LinkButton id="lnkAdmin" runat="server" OnClick="lnkAdmin_Click" />
</div>
<div id="liMessageHistory" runat="server">
<asp:LinkButton id="lnkMessageHistory" runat="server" OnClick="lnkMessageHistory_Click" />
</div>
<div id="liEventHistory" runat="server">
<asp:LinkButton id="lnkEventHistory" runat="server" OnClick="lnkEventHistory_Click" />
</div>
<div id="liWhiteList" runat="server">
<asp:LinkButton id="lnkWhiteList" runat="server" OnClick="lnkWhiteList_Click" />
</div>
<div id="liBlackList" runat="server">
<asp:LinkButton id="lnkBlackList" runat="server" OnClick="lnkBlackList_Click" />
</div>
<div id="liHelp" runat="server">
<asp:LinkButton id="lnkHelp" runat="server" OnClick="lnkHelp_Click" />
</div>
