<%@ Page Language="C#" MasterPageFile="Login.master" %>
<asp:Content ContentPlaceHolderID="CP1" runat="server"></asp:Content>
