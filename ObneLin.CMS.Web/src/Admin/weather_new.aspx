<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weather_new.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.weather" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>天气</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a></p>
<h3>天气</h3>
</form>
</body>
</html>
