<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="attribute.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.attribute" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品属性</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | 商品属性</p>
<p>商品类型 <LORVONIX:ddlClass ID="ddlgoodsclass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlgoodsclass_SelectedIndexChanged" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>ID</th><th>属性名称</th><th>类型</th><th>录入方式</th><th>可选值</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="repattribute" runat="server" OnItemCommand="repattribute_ItemCommand">
<ItemTemplate>
<tr><td><%# Eval("attr_id") %></td><td><%# Eval("attr_name") %></td><td><%# Eval("attr_type") %></td>
<td><%# Eval("attr_input_type").ToString() == "0" ? "手工录入" : "从列表中选择" %></td><td><%# Eval("attr_values") %></td><td><%# Eval("sort_order") %></td>
<td><asp:LinkButton ID="lkEdit" runat="server" CommandName="edit" CommandArgument='<%# Eval("attr_id") %>' Text="编辑" />
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("attr_id") %>' Text="删除" OnClientClick="return confirm('确定删除?');" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>属性名称 <asp:TextBox ID="txtAttrName" runat="server" />
录入方式 <asp:DropDownList ID="ddlInputType" runat="server"><asp:ListItem Value="0">手工录入</asp:ListItem><asp:ListItem Value="1">从列表中选择</asp:ListItem></asp:DropDownList>
可选值(逗号分隔) <asp:TextBox ID="txtAttrValues" runat="server" />
排序 <asp:TextBox ID="txtSortOrder" runat="server" Text="0" Columns="4" />
<asp:HiddenField ID="hfAttrId" runat="server" />
<asp:Button ID="btnSaveAttr" runat="server" Text="保存属性" OnClick="btnSaveAttr_Click" /> (属于上面选中的商品类型)</p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
