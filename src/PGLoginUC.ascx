<%@ Control Language="C#" Inherits="PGLoginUC" %>
<div><asp:Label ID="lblClientId" runat="server" AssociatedControlID="txtClientId" />
    <asp:TextBox ID="txtClientId" runat="server" />
    <asp:RequiredFieldValidator ID="rfvClientId" runat="server" ControlToValidate="txtClientId" ErrorMessage="Please enter the user id." Display="None" /></div>
<div><asp:Label ID="lblPassword" runat="server" AssociatedControlID="txtPassword" />
    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="Please enter the password." Display="None" /></div>
<div id="divVKOption" runat="server"><input type="checkbox" onclick="document.getElementById('divVK').style.display = this.checked ? 'block' : 'none';" />
    <asp:Label ID="lblVK" runat="server" /></div>
<div><asp:CheckBox ID="chkRememberId" runat="server" /> <asp:Label ID="lblRememberId" runat="server" /></div>
<div id="divAppMode" runat="server"><asp:Label ID="lblAppMode" runat="server" />
    <asp:DropDownList ID="ddlAppMode" runat="server"><asp:ListItem>Normal</asp:ListItem><asp:ListItem>Exchange Plaza</asp:ListItem></asp:DropDownList></div>
