<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Data.aspx.cs" Inherits="SelriVio_Admin_Data" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>数据库维护</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Panel ID="panBackUp" runat="server">
        备份文件名：<asp:TextBox ID="bkDBname" runat="server" />.mdb
        <asp:Button ID="btn_BackUp" runat="server" Text="备份数据库" OnClick="btn_BackUp_Click" />
    </asp:Panel>
    <asp:Panel ID="panRestore" runat="server">
        备份文件名：<asp:TextBox ID="backname" runat="server" />
        <asp:Button ID="btn_Restore" runat="server" Text="还原数据库" OnClick="btn_Restore_Click" />
    </asp:Panel>
    <asp:Panel ID="panCompact" runat="server">
        <asp:Button ID="btn_Compact" runat="server" Text="压缩数据库" OnClick="btn_Compact_Click" />
    </asp:Panel>
    <asp:Panel ID="panMag" runat="server">
        <table align="center" width="100%">
            <tr><td>文件名</td><td>大小</td><td align="center">类型</td><td align="center">日期</td><td align="center">操作</td></tr>
            <%= fileList %>
        </table>
    </asp:Panel>
    </form>
</body>
</html>
