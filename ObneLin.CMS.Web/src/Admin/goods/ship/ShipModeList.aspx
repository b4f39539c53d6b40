<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShipModeList.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.ship.ShipModeList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>配送方式</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../../Index.aspx">管理首页</a> | <a href="ShipModeAdd.aspx">添加配送方式</a></p>
<h3>配送方式</h3>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>ID</th><th>名称</th><th>计费方式</th><th>首重(克)</th><th>续重(克)</th><th>首重价格</th><th>续重价格</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="ModeList" runat="server">
<ItemTemplate>
<tr><td><%# Eval("ModeID") %></td><td><%# Eval("Name") %></td><td><%# Eval("Type").ToString() == "1" ? "按地区设置" : "全国统一" %></td>
<td><%# Eval("Weight") %></td><td><%# Eval("AddWeight") %></td><td><%# Eval("Price") %></td><td><%# Eval("AddPrice") %></td>
<td><%# Eval("Status").ToString() == "1" ? "启用" : "停用" %></td>
<td><a href='ShipModeAdd.aspx?ModeId=<%# Eval("ModeID") %>'>修改</a></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:Repeater ID="Repeater1" runat="server" />
</form>
</body>
</html>
