<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login.aspx.cs" Inherits="Login" Theme="Default" Title="Sign in" %>
<html>
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <table cellpadding="3" cellspacing="0" border="0">
            <tr class="pgForm_title"><td colspan="2">Sign in</td></tr>
            <tr><td class="controllabelfont">User id</td><td><asp:TextBox ID="txt_userid" runat="server" CssClass="controlfont"></asp:TextBox></td></tr>
            <tr><td class="controllabelfont">Password</td><td><asp:TextBox ID="txt_password" runat="server" CssClass="controlfont" TextMode="Password"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:Button ID="bt_login" runat="server" CssClass="controlfont" Text="Sign in" OnClick="btnLogin_Click" /></td></tr>
        </table>
        <asp:Label ID="lblMessage" runat="server" CssClass="mbErrorMessage"></asp:Label>
    </form>
</body>
</html>
