<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleAdmin.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.RoleAdmin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>角色管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../Index.aspx">管理首页</a></p>
<p>角色 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4">
<tr><th>ID</th><th>角色</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate>
<tr><td><%# Eval("RoleID") %></td><td><%# Eval("Description") %></td><td><a href="ModifyRole.aspx?RoleID=<%# Eval("RoleID") %>">修改</a></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p><asp:DropDownList ID="ddloperation" runat="server"><asp:ListItem Value="0">请选择操作</asp:ListItem></asp:DropDownList>
<asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
<p><asp:Label ID="Label1" runat="server" Text="新角色" /> <asp:TextBox ID="TextBox1" runat="server" />
<asp:ImageButton ID="BtnAdd" runat="server" AlternateText="添加" OnClick="BtnAdd_Click" /></p>
</form>
</body>
</html>
