<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin.aspx.cs" Inherits="SelriVio_Admin_Admin" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理员</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Panel ID="pan_add" runat="server">
        <h3>添加管理员</h3>
        <p>账号：<asp:TextBox ID="add_UserName" runat="server" /></p>
        <p>密码：<asp:TextBox ID="add_password" runat="server" TextMode="Password" /></p>
        <p>描述：<asp:TextBox ID="add_UserMaxUp" runat="server" /></p>
        <p><asp:CheckBox ID="add_Locked" runat="server" Text="锁定账户" /></p>
        <p><asp:RadioButton ID="add_super" runat="server" GroupName="add_purview" Text="超级管理员" />
            <asp:RadioButton ID="add_comm" runat="server" GroupName="add_purview" Text="普通管理员" Checked="true" /></p>
        <p><asp:Button ID="bt_add_OK" runat="server" Text="确定" OnClick="bt_add_OK_Click" />
            <asp:Button ID="bt_add_Reset" runat="server" Text="返回" OnClick="bt_add_Reset_Click" /></p>
    </asp:Panel>
    <asp:Panel ID="pan_edit_pass" runat="server">
        <h3>修改密码</h3>
        <p>新密码：<asp:TextBox ID="NewPassword" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="bt_pass_OK" runat="server" Text="确定" OnClick="bt_pass_OK_Click" />
            <asp:Button ID="bt_pass_Reset" runat="server" Text="返回" OnClick="bt_pass_Reset_Click" /></p>
    </asp:Panel>
    <asp:Panel ID="pan_eidt_info" runat="server">
        <h3>修改管理员信息</h3>
        <p>描述：<asp:TextBox ID="edit_UserMaxUp" runat="server" /></p>
        <p><asp:CheckBox ID="edit_Locked" runat="server" Text="锁定账户" /></p>
        <p><asp:RadioButton ID="edit_super" runat="server" GroupName="edit_purview" Text="超级管理员" />
            <asp:RadioButton ID="edit_comm" runat="server" GroupName="edit_purview" Text="普通管理员" /></p>
        <p><asp:Button ID="bt_info_OK" runat="server" Text="确定" OnClick="bt_info_OK_Click" />
            <asp:Button ID="bt_info_Reset" runat="server" Text="返回" OnClick="bt_info_Reset_Click" /></p>
    </asp:Panel>
    <asp:Panel ID="pan_mag" runat="server">
        <h3>管理员列表</h3>
        <table>
            <tr><th>编号</th><th>账号</th><th>权限</th><th>锁定</th><th>描述</th><th>操作</th></tr>
            <asp:Repeater ID="RepList" runat="server" OnItemCommand="RepList_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><asp:Label ID="txtSn" runat="server" Text='<%# Eval("ID") %>' /></td>
                        <td><%# Eval("UserName") %></td>
                        <td><%# Eval("Purview").ToString() == "1" ? "超级管理员" : "普通管理员" %></td>
                        <td><%# Eval("Locked") %></td>
                        <td><%# Eval("UserMaxUp") %></td>
                        <td><asp:LinkButton ID="lb_edit" runat="server" CommandName="edit" Text="编辑" />
                            <asp:LinkButton ID="lb_del" runat="server" CommandName="del" Text="删除" /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:Label ID="MyPage" runat="server" />
    </asp:Panel>
    </form>
</body>
</html>
