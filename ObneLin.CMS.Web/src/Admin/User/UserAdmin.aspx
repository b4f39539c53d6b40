<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAdmin.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.UserAdmin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="UserAdd.aspx">添加管理员</a> | <a href="userPass.aspx">修改密码</a></p>
<p>用户名 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4">
<tr><th>ID</th><th>用户名</th><th>姓名</th><th>角色</th><th>站点</th><th>最后登录</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("username") %></td><td><%# Eval("truename") %></td><td><%# Eval("roleid") %></td>
<td><%# Eval("siteid") %></td><td><%# Eval("lastlogintime") %></td>
<td><a href="UserModify.aspx?id=<%# Eval("ID") %>">修改</a> <a href="userupdate.aspx?userid=<%# Eval("ID") %>">角色</a>
<asp:ImageButton ID="BtnDel" runat="server" AlternateText="删除" CommandName="delete" CommandArgument='<%# Eval("ID") %>' OnClientClick="return confirm('你是否确定删除这条记录？');" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p><asp:DropDownList ID="ddloperation" runat="server"><asp:ListItem Value="0">请选择操作</asp:ListItem></asp:DropDownList>
<asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
