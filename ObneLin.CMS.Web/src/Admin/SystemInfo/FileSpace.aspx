<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FileSpace.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.SystemInfo.FileSpace" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>空间占用</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../Index.aspx">返回管理首页</a></p>
<h3>空间占用</h3>
<table border="1" cellpadding="4">
<tr><th>文件夹</th><th>大小</th></tr>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Eval("Folder") %></td><td><%# Eval("Size") %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
