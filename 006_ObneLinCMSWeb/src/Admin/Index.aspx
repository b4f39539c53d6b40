<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ObneLin CMS 管理</title></head>
<body>
<h3>ObneLin CMS 管理 — 欢迎 <asp:Label ID="labUserName" runat="server" /></h3>
<ul>
<li><a href="logout.aspx">退出</a></li>
</ul>
</body>
</html>
