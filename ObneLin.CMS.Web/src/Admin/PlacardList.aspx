<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PlacardList.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.PlacardList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>公告管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="Placard_Add.aspx">添加公告</a></p>
<h3>公告管理</h3>
<p>公告标题 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>选择</th><th>ID</th><th>标题</th><th>发布时间</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate>
<tr>
<td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("id") %>' /></td>
<td><%# Eval("id") %></td>
<td><%# Eval("title") %></td>
<td><%# Eval("addtime") %></td>
<td><a href='Placard_Add.aspx?id=<%# Eval("id") %>'>修改</a></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>批量操作 <asp:DropDownList ID="ddloperation" runat="server">
<asp:ListItem Value="0" Text="请选择" />
<asp:ListItem Value="1" Text="删除选中" />
</asp:DropDownList> <asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" OnClientClick="return confirm('确定要执行该操作吗？')" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
