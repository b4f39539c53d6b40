<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BuildIndex.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.BuildIndex" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成首页</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="../index.html" target="_blank">浏览首页</a></p>
<h3>生成首页</h3>
<p><asp:Button ID="Button1" runat="server" Text="生成首页" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
