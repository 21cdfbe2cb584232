<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_Demand.aspx.cs" Inherits="SelriVio_Admin_Demand" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>需求管理</title>
</head>
<body>
    <form id="form1" runat="server">
    姓名：<asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="bt_Search" runat="server" Text="搜 索" OnClick="bt_Search_Click" />
    <table>
        <tr><td></td><td>姓名</td><td>邮箱</td><td>电话</td><td>需求</td><td>状态</td><td>操作</td></tr>
        <asp:Repeater ID="RepList" runat="server" OnItemCommand="RepList_ItemCommand">
            <ItemTemplate>
        <tr><td><input type="checkbox" id="Sn" runat="server" value='<%# Eval("Sn") %>' /></td><td><%# Eval("username") %></td><td><%# Eval("email") %></td><td><%# Eval("phone") %></td><td><%# Eval("content") %></td><td><%# Eval("states") %></td><td><asp:LinkButton ID="lb_Reply" runat="server" CommandName='<%# Eval("email") %>' Text="回复" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <asp:Button ID="bt_Del" runat="server" Text="删除所选" OnClick="bt_Del_Click" />
    <asp:Label ID="MyPage" runat="server" />
    </form>
</body>
</html>
