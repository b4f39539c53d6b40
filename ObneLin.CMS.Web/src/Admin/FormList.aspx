<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormList.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.FormList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>自定义表单</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="Form_Add.aspx">添加表单</a></p>
<h3>自定义表单</h3>
<p>站点 <LORVONIX:ddlSite ID="ddlSite1" runat="server" />
表单名称 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>选择</th><th>ID</th><th>表单名称</th><th>表名</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemCreated="Repeater1_ItemCreated" OnItemDataBound="Repeater1_ItemDataBound">
<ItemTemplate>
<tr>
<td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("ID") %>' /></td>
<td><%# Eval("ID") %></td>
<td><%# Eval("FormName") %></td>
<td><%# Eval("TableName") %></td>
<td><%# Eval("Description") %></td>
<td><a href='Form_Item.aspx?id=<%# Eval("ID") %>&amp;formname=<%# HttpUtility.UrlEncode(Eval("FormName").ToString()) %>'>字段</a>
<a href='Form_Add.aspx?id=<%# Eval("ID") %>'>修改</a>
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("ID") %>' Text="删除" /></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>批量操作 <asp:DropDownList ID="ddloperation" runat="server">
<asp:ListItem Value="0" Text="请选择" />
<asp:ListItem Value="1" Text="删除选中" />
</asp:DropDownList> <asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
