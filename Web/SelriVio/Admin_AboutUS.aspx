<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Admin_AboutUS.aspx.cs" Inherits="SelriVio_Admin_AboutUS" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>关于我们</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><%= _type %></h3>
    <textarea id="txtContent" runat="server" cols="80" rows="15"></textarea>
    <asp:TextBox ID="Sn" runat="server" Visible="false" />
    <br /><asp:Button ID="bt_Save" runat="server" Text="保 存" OnClick="bt_Save_Click" />
    </form>
</body>
</html>
