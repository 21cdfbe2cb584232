<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LockIP.aspx.cs" Inherits="SelriVio_LockIP" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>生成静态页面</title>
</head>
<body>
    <form id="form1" runat="server">
        网址：<asp:TextBox ID="txtUrl" runat="server" />
        <asp:Button ID="Button2" runat="server" Text="生成htm" OnClick="Button2_Click" />
    </form>
</body>
</html>
