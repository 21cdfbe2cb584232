<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Contact_us.aspx.cs" Inherits="Contact" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>联系我们</title>
</head>
<body>
    <div><%= Bind() %></div>
</body>
</html>
