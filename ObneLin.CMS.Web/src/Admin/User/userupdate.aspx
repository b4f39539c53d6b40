<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userupdate.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.userupdate" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员角色</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="UserAdmin.aspx">管理员列表</a></p>
<table cellpadding="4">
<tr><td>用户名</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
<tr><td>部门</td><td><asp:DropDownList ID="ddldepart" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="ddldepart" ErrorMessage="请选择部门" /></td></tr>
<tr><td>角色</td><td><asp:DropDownList ID="ddlRoles" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlRoles" InitialValue="0" ErrorMessage="请选择角色" />
<asp:Label ID="RoleList" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /> <asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
