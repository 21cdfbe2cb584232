<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_UpFileMag.aspx.cs" Inherits="SelriVio_Admin_UpFileMag" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>上传文件管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <table align="center" width="100%">
        <tr><td>文件名</td><td>大小</td><td align="center">类型</td><td align="center">日期</td><td align="center">操作</td></tr>
        <%= fileList %>
        <tr><td colspan="5">合计：<asp:Label ID="lb_Taltol" runat="server" /> M</td></tr>
    </table>
    </form>
</body>
</html>
