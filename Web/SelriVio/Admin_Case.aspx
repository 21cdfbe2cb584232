<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_Case.aspx.cs" Inherits="SelriVio_Admin_Case" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>成功案例</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
    <table>
        <tr><td>客户：</td><td><asp:TextBox ID="customer" runat="server" /></td></tr>
        <tr><td>工具：</td><td><asp:TextBox ID="tools" runat="server" /></td></tr>
        <tr><td>网址：</td><td><asp:TextBox ID="url" runat="server" /></td></tr>
        <tr><td>图片：</td><td><asp:TextBox ID="files" runat="server" /></td></tr>
        <tr><td>缩略图：</td><td><asp:TextBox ID="x_file" runat="server" /></td></tr>
        <tr><td>上传图片：</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
        <tr><td colspan="2" align="center"><asp:Button ID="bt_OK" runat="server" Text="保 存" OnClick="bt_OK_Click" /></td></tr>
    </table>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
    <table>
        <tr><td></td><td>客户</td><td>工具</td><td>网址</td><td>时间</td></tr>
        <asp:Repeater ID="RepList" runat="server" OnItemCommand="RepList_ItemCommand">
            <ItemTemplate>
        <tr><td><input type="checkbox" id="Sn" runat="server" value='<%# Eval("Sn") %>' /></td><td><asp:LinkButton ID="lb_Edit" runat="server" CommandName='<%# Eval("Sn") %>' Text='<%# Eval("customer") %>' /></td><td><%# Eval("tools") %></td><td><%# Eval("url") %></td><td><%# Eval("times") %></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <asp:Button ID="btn_Del" runat="server" Text="删除所选" OnClick="btn_Del_Click" />
    <asp:Label ID="MyPage" runat="server" />
    </asp:Panel>
    </form>
</body>
</html>
