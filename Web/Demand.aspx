<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Demand.aspx.cs" Inherits="Demand" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>提交需求</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><td>姓名：</td><td><asp:TextBox ID="username" runat="server" /></td></tr>
        <tr><td>邮箱：</td><td><asp:TextBox ID="email" runat="server" /></td></tr>
        <tr><td>电话：</td><td><asp:TextBox ID="phone" runat="server" /></td></tr>
        <tr><td>需求：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td colspan="2" align="center"><asp:Button ID="bt_OK" runat="server" Text="提 交" OnClick="bt_OK_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
