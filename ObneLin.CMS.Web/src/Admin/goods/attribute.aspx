<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="attribute.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.attribute" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品属性</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | 商品属性</p>
<p>商品类型 <LORVONIX:ddlClass ID="ddlgoodsclass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlgoodsclass_SelectedIndexChanged" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>ID</th><th>属性名称</th><th>类型</th><th>录入方式</th><th>可选值</th><th>排序</th></tr>
<asp:Repeater ID="repattribute" runat="server">
<ItemTemplate>
<tr><td><%# Eval("attr_id") %></td><td><%# Eval("attr_name") %></td><td><%# Eval("attr_type") %></td>
<td><%# Eval("attr_input_type").ToString() == "0" ? "手工录入" : "从列表中选择" %></td><td><%# Eval("attr_values") %></td><td><%# Eval("sort_order") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
