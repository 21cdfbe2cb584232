<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SuccCase.aspx.cs" Inherits="SuccCase" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>成功案例</title>
</head>
<body>
    <asp:Repeater ID="RepList" runat="server">
        <ItemTemplate>
            <div><a href="<%# Eval("FileUrl") %>"><img src="<%# Eval("FileUrl") %>" width="100" height="67" /></a>
            客户: <%# Eval("customer") %> 工具: <%# Eval("tools") %> 网址: <a href="<%# Eval("url") %>"><%# Eval("url") %></a></div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Label ID="MyPage" runat="server" />
</body>
</html>
