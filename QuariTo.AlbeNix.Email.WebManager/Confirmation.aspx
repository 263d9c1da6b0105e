<%@ Page Language="C#" AutoEventWireup="true" Inherits="QuariTo.AlbeNix.Email.WebManager.Confirmation" %>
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
<div id="confirmationDialogView" runat="server">
<asp:Label id="lblConfirmationHeader" runat="server" />
<asp:Label id="lblConfirmationMsg" runat="server" />
<asp:Button id="btnOKConfirmation" runat="server" OnClick="btnSubmitConfirmation_Click" />
<asp:Button id="btnCancelConfirmation" runat="server" OnClick="btnCancel_Click" />
</div>
<div id="confirmationView" runat="server">
</div>
<div id="tblOppositeList" runat="server">
<asp:Label id="lblOppositeList" runat="server" />
<asp:TextBox id="txtOppositeList" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
</div>
<div id="tblLicensedUseList" runat="server">
<asp:Label id="lblLicensedUserList" runat="server" />
<asp:TextBox id="txtLicensedUserList" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
</div>
<div id="tblPromptOppositeList" runat="server">
<asp:Label id="lblPromptOppositeList" runat="server" />
<asp:RadioButtonList id="rdForceOppositeList" runat="server"><asp:ListItem Value="1" Selected="True">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList>
</div>
<div id="tblPromptLicensedUser" runat="server">
<asp:Label id="lblPromptLicensedUser" runat="server" />
<asp:RadioButtonList id="rdForceLicensedUser" runat="server"><asp:ListItem Value="1" Selected="True">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList>
</div>
<div id="tblMoveToFolder" runat="server">
<asp:Label id="lblConfirmMoveToFolder" runat="server" />
<asp:DropDownList id="cmbMoveToFolderList" runat="server" />
<asp:CompareValidator id="valSelectFolder" runat="server" ControlToValidate="cmbMoveToFolderList" Operator="NotEqual" ValueToCompare="0" Display="Dynamic" Text="*" />
</div>
<div id="tblDeliverToOther" runat="server">
<asp:Label id="lblConfirmDeliverToOther" runat="server" />
<asp:TextBox id="txtRecipient" runat="server" />
<asp:RegularExpressionValidator id="valInvalidEmail" runat="server" ControlToValidate="txtRecipient" ValidationExpression="[^@\s]+@[^@\s]+" Display="Dynamic" Text="*" />
<asp:RequiredFieldValidator id="valRecipientRequired" runat="server" ControlToValidate="txtRecipient"  Display="Dynamic" Text="*" />
<asp:Button id="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
<asp:Button id="btnCancel" runat="server" OnClick="btnCancel_Click" />
</div>
<div id="tblResult" runat="server">
<asp:Label id="Label1" runat="server" />
<asp:Label id="lblMessage" runat="server" />
</div>
<div id="tblFailedSummary" runat="server">
<asp:Label id="lblMessage_2" runat="server" />
<asp:TextBox id="txtFailedEntries" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
</div>
<div id="tblFailedSummary2" runat="server">
<asp:Label id="lblMessageFilterFailed" runat="server" />
<asp:TextBox id="txtFilterFailedList" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
<asp:Button id="btnOk" runat="server" OnClick="btnOk_Click" />
<uc:StatusBar id="statusBar" runat="server" />
<asp:Image id="Image1" runat="server" />
<asp:Label id="lblConfirmTitle" runat="server" />
</div>
</form>
</body>
</html>
