<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="goods_ext_add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.goods_ext_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品属性</title></head>
<body>
<form id="theForm" runat="server">
<table id="panelNav" runat="server"><tr><td><a href="../Index.aspx">管理首页</a> |
    <asp:HyperLink ID="btnNav1" runat="server" NavigateUrl="goods.aspx" Text="商品管理" /> |
    <asp:Label ID="lblNav2" runat="server" Text="商品属性" /></td></tr></table>
<table id="Table1" runat="server"><tr><td>
    <asp:HyperLink ID="hlinfo" runat="server" NavigateUrl="goods.aspx" Text="基本信息" /> |
    <asp:HyperLink ID="hlextinfo" runat="server" Text="扩展属性" /></td></tr></table>
<p>商品分类 <LORVONIX:ddlClass ID="ddlgoodsclass" runat="server" /></p>
<table id="Table2" runat="server" border="1" cellpadding="4" cellspacing="0">
<tr><td>商品属性</td></tr>
</table>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>属性</th><th>类型</th><th>属性值</th></tr>
<asp:Repeater ID="repAttr" runat="server" DataSourceID="odsAttr">
<ItemTemplate>
<tr><td><%# Eval("attr_name") %><input type="hidden" name="attr_id" value='<%# Eval("attr_id") %>' /></td><td><%# Eval("attr_type") %></td>
<td><input type="text" name="attr_values" /> <%# Eval("attr_values") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:ObjectDataSource ID="odsAttr" runat="server" TypeName="ObneLin.CMS.SqlServerTask.dbt_attribute" SelectMethod="GetList">
    <SelectParameters><asp:Parameter Name="strWhere" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" /></SelectParameters>
</asp:ObjectDataSource>
<asp:Button ID="btSave" runat="server" Text="保存" OnClick="btSave_Click" />
</form>
</body>
</html>
