<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Mail.aspx.cs" Inherits="SelriVio_Admin_Mail" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>发送邮件</title>
</head>
<body>
    <form id="form1" runat="server">
    <table align="center">
        <tr><td>发件邮箱：</td><td><asp:Label ID="lb_ServerUserName" runat="server" /></td></tr>
        <tr><td>邮箱密码：</td><td><asp:Label ID="lb_ServerPassWord" runat="server" /></td></tr>
        <tr><td>收件人：</td><td><asp:TextBox ID="Email" runat="server" /></td></tr>
        <tr><td>主题：</td><td><asp:TextBox ID="Topic" runat="server" /></td></tr>
        <tr><td>正文：</td><td><asp:TextBox ID="Mailbody" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>发件人：</td><td><asp:TextBox ID="Addressor" runat="server" /></td></tr>
        <tr><td>回复邮箱：</td><td><asp:TextBox ID="Sendemail" runat="server" /></td></tr>
        <tr><td>优先级：</td><td>
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="priority" Text="高" />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="priority" Text="一般" Checked="true" />
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="priority" Text="低" /></td></tr>
        <tr><td>附件：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
        <tr><td colspan="2" align="center"><asp:Button ID="bt_OK" runat="server" Text=" 发 送 " OnClick="bt_OK_Click" /></td></tr>
        <tr><td colspan="2" align="center"><asp:Label ID="lb_Msg" runat="server" /></td></tr>
    </table>
    </form>
</body>
</html>
