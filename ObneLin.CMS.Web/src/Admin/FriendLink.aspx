<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FriendLink.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.FriendLink" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="FriendLink_Add.aspx">添加友情链接</a></p>
<h3>友情链接</h3>
<p><asp:TextBox ID="txtKeyWord" runat="server" Visible="false" /> <asp:Button ID="btnQuery" runat="server" Text="刷新" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>排序</th><th>名称</th><th>地址</th><th>Logo</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound">
<ItemTemplate>
<tr>
<td><%# Eval("orderid") %></td>
<td><%# Eval("title") %></td>
<td><a href='<%# Eval("url") %>' target="_blank"><%# Eval("url") %></a></td>
<td><%# Eval("logo") %></td>
<td><a href='FriendLink_Add.aspx?id=<%# Eval("id") %>'>修改</a>
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("id") %>' Text="删除" OnClientClick="return confirm('确定要删除该链接吗？')" /></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p><asp:DropDownList ID="ddloperation" runat="server" Visible="false"><asp:ListItem Value="0" Text="请选择" /></asp:DropDownList>
<asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" Visible="false" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" Visible="false" />
</form>
</body>
</html>
