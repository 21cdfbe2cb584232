<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_Info.aspx.cs" Inherits="SelriVio_Admin_Info" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>最新动态</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
    <table>
        <tr><td>标题：</td><td><asp:TextBox ID="txttitle" runat="server" /></td></tr>
        <tr><td>来源：</td><td><asp:DropDownList ID="ddlSource" runat="server" /></td></tr>
        <tr><td>内容：</td><td><textarea id="content" runat="server" cols="80" rows="15"></textarea></td></tr>
        <tr><td colspan="2" align="center"><asp:Button ID="btn_OK" runat="server" Text="保 存" OnClick="btn_OK_Click" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
    <table>
        <tr><td></td><td>编号</td><td>标题</td><td>来源</td><td>时间</td><td>操作</td></tr>
        <asp:Repeater ID="RepList" runat="server" OnItemCommand="RepList_ItemCommand">
            <ItemTemplate>
        <tr><td><input type="checkbox" id="Sn" runat="server" value='<%# Eval("Sn") %>' /></td><td><asp:Label ID="txtSn" runat="server" Text='<%# Eval("Sn") %>' /></td><td><%# Eval("Title") %></td><td><%# Eval("SourceTitle") %></td><td><%# Eval("Times") %></td><td><asp:LinkButton ID="lb_Edit" runat="server" CommandName="edit" Text="编辑" /> <asp:LinkButton ID="lb_Del" runat="server" CommandName="del" Text="删除" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <asp:Button ID="bt_Del" runat="server" Text="删除所选" OnClick="bt_Del_Click" />
    <asp:Label ID="MyPage" runat="server" />
    </asp:Panel>
    </form>
</body>
</html>
