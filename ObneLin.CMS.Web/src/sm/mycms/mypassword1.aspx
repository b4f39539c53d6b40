<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mypassword1.aspx.cs" Inherits="ObneLin.CMS.Web.sm.mycms.mypassword" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="formadduser" runat="server">
<p><a href="../default.aspx">会员中心</a> | 修改密码</p>
<p><asp:Label ID="Label1" runat="server" Text="原密码" /> <asp:TextBox ID="OldPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="OldPass" ErrorMessage="请输入原密码" Display="Dynamic" /></p>
<p><asp:Label ID="Label2" runat="server" Text="新密码" /> <asp:TextBox ID="pass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="pass" ErrorMessage="请输入新密码" Display="Dynamic" /></p>
<p><asp:Label ID="Label3" runat="server" Text="确认密码" /> <asp:TextBox ID="rePass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="rePass" ErrorMessage="请再次输入新密码" Display="Dynamic" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="rePass" ControlToCompare="pass" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></p>
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
