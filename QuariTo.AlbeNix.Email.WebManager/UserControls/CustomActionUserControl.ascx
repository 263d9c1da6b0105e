<%@ Control Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.UserControls.CustomActionUserControl" %>
<asp:MultiView id="customActionsdMultiView" runat="server" ActiveViewIndex="0">
<asp:View id="quarantinedView" runat="server">
<asp:Button id="btnDeliver" runat="server" OnClientClick="SetAction('Deliver')" OnClick="OnDeliver" />
<asp:Button id="btnDeliverWhiteList" runat="server" OnClientClick="SetAction('Deliver+WLEM')" OnClick="OnDeliverWhiteList" />
<asp:Button id="btnDelete" runat="server" OnClientClick="SetAction('Delete')" OnClick="OnDelete" />
<asp:Button id="btnDeleteBlackList" runat="server" OnClientClick="SetAction('Delete+BLEM')" OnClick="OnDeleteBlackList" />
<asp:Label id="lblMoreActions" runat="server" />
<asp:DropDownList id="ddlMoreActions1" runat="server" AutoPostBack="true" onchange="SetAction(this.value)" OnSelectedIndexChanged="OnMoreActionsSelectedIndexChanged" />
</asp:View>
<asp:View id="messageHistoryView" runat="server">
<asp:DropDownList id="ddlMoreActions2" runat="server" AutoPostBack="true" onchange="SetAction(this.value)" OnSelectedIndexChanged="OnMoreActionsSelectedIndexChanged" />
</asp:View>
<asp:View id="eventHistoryView" runat="server">
<asp:Button id="btnAddIpAddressBlackList" runat="server" OnClientClick="SetAction('BLIP')" OnClick="OnAddIpAddressBlackList" />
</asp:View>
</asp:MultiView>
