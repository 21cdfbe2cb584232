<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_View.aspx.cs" Inherits="SelriVio_Admin_View" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>欢迎</title>
</head>
<body>
    <% if (cookies != null) { %>
    <p>欢迎您，<%= Server.HtmlEncode(cookies["username"]) %>！</p>
    <% } %>
</body>
</html>
