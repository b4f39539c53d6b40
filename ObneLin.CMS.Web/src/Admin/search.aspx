<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="search.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索</title></head>
<body>
<p><a href="Index.aspx">返回管理首页</a></p>
<h3>搜索</h3>
</body>
</html>
