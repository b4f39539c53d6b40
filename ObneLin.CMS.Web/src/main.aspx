<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ObneLin CMS</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Admin/Index.aspx">管理首页</a></p>
</form>
</body>
</html>
