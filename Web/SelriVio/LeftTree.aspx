<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LeftTree.aspx.cs" Inherits="SelriVio_LeftTree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理菜单</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
        <p><%= _name %>（<%= _purview %>）</p>
        <p>管理员<br />
            <a href="Admin_Admin.aspx?action=add" target="main">添加管理员</a><br />
            <a href="Admin_Admin.aspx?action=mag" target="main">管理员列表</a><br />
            <a href="Admin_Admin.aspx?action=editpass&amp;sn=<%= _sn %>" target="main">修改密码</a></p>
        <p>网站信息<br />
            <a href="Admin_AboutUS.aspx?action=content" target="main">关于我们</a><br />
            <a href="Admin_AboutUS.aspx?action=contact" target="main">联系我们</a><br />
            <a href="Admin_AboutUS.aspx?action=pay" target="main">付款方式</a><br />
            <a href="Admin_Config.aspx" target="main">网站设置</a><br />
            <a href="Admin_Demand.aspx" target="main">客户需求</a></p>
        <p>新闻<br />
            <a href="Admin_Info.aspx?action=add" target="main">添加新闻</a><br />
            <a href="Admin_Info.aspx?action=mag" target="main">新闻管理</a></p>
        <p>案例<br />
            <a href="Admin_Case.aspx?action=add" target="main">添加案例</a><br />
            <a href="Admin_Case.aspx?action=mag" target="main">案例管理</a></p>
        <p>文件与数据<br />
            <a href="Admin_UpFileMag.aspx" target="main">上传文件管理</a><br />
            <a href="Admin_Data.aspx?action=backup" target="main">备份数据库</a><br />
            <a href="Admin_Data.aspx?action=restore" target="main">恢复数据库</a><br />
            <a href="Admin_Data.aspx?action=compact" target="main">压缩数据库</a><br />
            <a href="Admin_Data.aspx?action=mag" target="main">备份管理</a></p>
        <p>其他<br />
            <a href="LockIP.aspx" target="main">生成静态页</a><br />
            <a href="Admin_LockIP.aspx" target="main">IP限制</a></p>
        <p><asp:LinkButton ID="lb_Out" runat="server" OnClick="lb_Out_Click">退出</asp:LinkButton></p>
    </asp:Panel>
    </form>
</body>
</html>
