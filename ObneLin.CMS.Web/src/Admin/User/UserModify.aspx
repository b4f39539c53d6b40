<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserModify.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.UserModify" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改管理员</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="UserAdmin.aspx">管理员列表</a></p>
<table cellpadding="4">
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="txtTrueName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtTrueName" ErrorMessage="请输入姓名" /></td></tr>
<tr><td>站点</td><td><LORVONIX:ddlSite ID="ddlSite1" runat="server" /></td></tr>
<tr><td>角色</td><td><asp:DropDownList ID="ddlRoles" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlRoles" InitialValue="0" ErrorMessage="请选择角色" /></td></tr>
</table>
<p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /> <asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
