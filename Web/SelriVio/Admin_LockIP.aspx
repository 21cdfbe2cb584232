<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_LockIP.aspx.cs" Inherits="SelriVio_Admin_LockIP" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>锁定IP</title>
</head>
<body>
    <form id="form1" runat="server">
        锁定IP
    </form>
</body>
</html>
