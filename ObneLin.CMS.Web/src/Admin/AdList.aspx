<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdList.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.AdList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>广告管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="AdList_Add.aspx">添加广告</a> | <a href="AdPlace.aspx">广告位管理</a></p>
<h3>广告管理</h3>
<p>广告标题 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>选择</th><th>ID</th><th>标题</th><th>广告</th><th>链接</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound">
<ItemTemplate>
<tr>
<td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("id") %>' /></td>
<td><%# Eval("id") %></td>
<td><%# Eval("title") %></td>
<td><asp:Label ID="labpic" runat="server" /></td>
<td><%# Eval("url") %></td>
<td><a href='AdList_Add.aspx?id=<%# Eval("id") %>'>修改</a>
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("id") %>' Text="删除" OnClientClick="return confirm('确定要删除该广告吗？')" /></td>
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
