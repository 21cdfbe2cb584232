<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_Login.aspx.cs" Inherits="SelriVio_Admin_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <table align="center">
        <tr><td>账号：</td><td><asp:TextBox ID="username" runat="server" /></td></tr>
        <tr><td>密码：</td><td><asp:TextBox ID="password" runat="server" TextMode="Password" /></td></tr>
        <tr><td>验证码：</td><td><asp:TextBox ID="code" runat="server" /></td></tr>
        <tr><td colspan="2" align="center"><asp:ImageButton ID="bt_OK" runat="server" AlternateText="登 录" OnClick="bt_OK_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
