<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userPass.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.userPass" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="form2" runat="server">
<p><a href="../Index.aspx">管理首页</a></p>
<table cellpadding="4">
<tr><td>用户名</td><td><asp:Label ID="labusername" runat="server" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入新密码" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox ID="txtPassword1" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword1" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" /></td></tr>
</table>
<p><asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
<asp:Button ID="btnCancel" runat="server" Text="重填" CausesValidation="false" OnClick="btnCancel_Click" />
<asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
