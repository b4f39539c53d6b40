<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Form_Item.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Form_Item" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>表单字段</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="FormList.aspx">自定义表单</a> | <asp:HyperLink ID="hlnewitem" runat="server" Text="添加字段" /></p>
<h3>表单字段：<asp:Literal ID="litFormName" runat="server" /></h3>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>序号</th><th>字段名称</th><th>字段名</th><th>类型</th><th>必填</th><th>提示</th></tr>
<asp:Repeater ID="rep1" runat="server">
<ItemTemplate>
<tr>
<td><%# Eval("orderid") %></td>
<td><%# Eval("itemname") %></td>
<td><%# Eval("fieldname") %></td>
<td><%# GetTypeName(Eval("itemtype")) %></td>
<td><%# Eval("isnotnull").ToString() == "1" ? "是" : "否" %></td>
<td><%# Eval("prompt") %></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
