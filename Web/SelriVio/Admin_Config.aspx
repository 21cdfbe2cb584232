<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_Config.aspx.cs" Inherits="SelriVio_Admin_Config" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:TextBox ID="Sn" runat="server" Visible="false" />
    <table>
        <tr><td>网站名称：</td><td><asp:TextBox ID="SiteName" runat="server" /></td></tr>
        <tr><td>关键字：</td><td><asp:TextBox ID="SiteKey" runat="server" /></td></tr>
        <tr><td>网站描述：</td><td><asp:TextBox ID="SiteAbout" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>网站状态：</td><td><asp:RadioButton ID="Web_1" runat="server" GroupName="Web" Text="开放" /><asp:RadioButton ID="Web_2" runat="server" GroupName="Web" Text="关闭" /></td></tr>
        <tr><td>关闭原因：</td><td><asp:TextBox ID="Close_Reason" runat="server" TextMode="MultiLine" /></td></tr>
        <tr><td>行业：</td><td><asp:TextBox ID="Site_Profession" runat="server" /></td></tr>
        <tr><td>允许上传：</td><td><asp:RadioButton ID="Update_1" runat="server" GroupName="Update" Text="是" /><asp:RadioButton ID="Update_2" runat="server" GroupName="Update" Text="否" /></td></tr>
        <tr><td>上传类型：</td><td><asp:TextBox ID="UpFileType" runat="server" /></td></tr>
        <tr><td>链接方式：</td><td><asp:RadioButton ID="Link_1" runat="server" GroupName="Link" Text="是" /><asp:RadioButton ID="Link_2" runat="server" GroupName="Link" Text="否" /></td></tr>
        <tr><td>邮件组件：</td><td><asp:RadioButtonList ID="MailObject" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">JMail</asp:ListItem><asp:ListItem Value="1">CDONTS</asp:ListItem></asp:RadioButtonList></td></tr>
        <tr><td>邮件服务器：</td><td><asp:TextBox ID="MailServer" runat="server" /></td></tr>
        <tr><td>邮件账号：</td><td><asp:TextBox ID="MailServerUserName" runat="server" /></td></tr>
        <tr><td>邮件密码：</td><td><asp:TextBox ID="MailServerPassWord" runat="server" /></td></tr>
        <tr><td colspan="2" align="center"><asp:Button ID="bt_OK" runat="server" Text="保 存" OnClick="bt_OK_Click" /> <asp:Button ID="bt_Reset" runat="server" Text="返 回" OnClick="bt_Reset_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
