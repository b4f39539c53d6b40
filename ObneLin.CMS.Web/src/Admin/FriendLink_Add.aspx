<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FriendLink_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.FriendLink_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加友情链接</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="FriendLink.aspx">友情链接</a></p>
<h3>添加/修改友情链接</h3>
<table cellpadding="4">
<tr><td>网站名称</td><td><asp:TextBox ID="txtTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入网站名称" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="txtUrl" runat="server" Text="http://" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUrl" ErrorMessage="请输入网站地址" /></td></tr>
<tr><td>Logo地址</td><td><asp:TextBox ID="txtLogo" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtOrderID" runat="server" Text="0" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtOrderID" ErrorMessage="请输入排序号" /></td></tr>
</table>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
