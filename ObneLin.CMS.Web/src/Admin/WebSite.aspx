<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebSite.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.WebSite" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>站点管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="WebSite_Add.aspx">添加站点</a></p>
<p>站点 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4">
<tr><th>选择</th><th>ID</th><th>站点名称</th><th>目录</th><th>地址</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate>
<tr><td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("id") %>' /></td>
<td><%# Eval("id") %></td><td><%# Eval("site_name") %></td><td><%# Eval("sitedir") %></td><td><%# Eval("site_url") %></td>
<td><a href="WebSite_Add.aspx?siteid=<%# Eval("id") %>&amp;parentid=<%# Eval("parentid") %>">修改</a></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p><asp:DropDownList ID="ddloperation" runat="server"><asp:ListItem Value="0">请选择操作</asp:ListItem><asp:ListItem Value="1">删除选中</asp:ListItem></asp:DropDownList>
<asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" OnClientClick="return confirm('确定执行该操作？');" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
