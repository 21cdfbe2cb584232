<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MyNew.aspx.cs" Inherits="MyNew" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>工作室动态</title>
</head>
<body>
    <div><%= Bind() %></div>
</body>
</html>
