<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Info.aspx.cs" Inherits="Info" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新闻资讯</title>
</head>
<body>
    <asp:Label ID="lbInfo" runat="server" />
    <asp:Repeater ID="RepList" runat="server">
        <ItemTemplate>
            <div><a href="Info.aspx?sn=<%# Eval("Sn") %>"><%# Eval("Title") %></a> <%# Eval("Times", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Label ID="MyPage" runat="server" />
</body>
</html>
