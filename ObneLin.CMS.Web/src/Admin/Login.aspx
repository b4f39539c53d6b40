<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<h3>ObneLin CMS 管理员登录</h3>
<p>用户名 <asp:TextBox ID="txtUserName" runat="server" /></p>
<p>密　码 <asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></p>
<p>验证码 <input type="text" name="code" size="6" /> <img src="../CheckCode.aspx" alt="验证码" onclick="this.src='../CheckCode.aspx?'+Math.random()" /></p>
<asp:TextBox ID="txtSysCode" runat="server" Visible="false" />
<asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
</form>
</body>
</html>
