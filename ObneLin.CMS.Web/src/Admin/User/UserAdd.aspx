<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAdd.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.UserAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加管理员</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="UserAdmin.aspx">管理员列表</a></p>
<table cellpadding="4">
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入密码" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox ID="txtPassword1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPassword1" ErrorMessage="请再次输入密码" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword1" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" />
<asp:TextBox ID="txtPassword2" runat="server" TextMode="Password" Visible="false" /></td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="txtTrueName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtTrueName" ErrorMessage="请输入姓名" /></td></tr>
<tr><td>站点</td><td><LORVONIX:ddlSite ID="ddlSite1" runat="server" /></td></tr>
<tr><td>角色</td><td><asp:DropDownList ID="ddlRoles" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlRoles" InitialValue="0" ErrorMessage="请选择角色" /></td></tr>
</table>
<p><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /> <asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
