<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="zqzf.aspx.cs" Inherits="ObneLin.CMS.Web.sample.zqzf" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文字水印</title></head>
<body>
<form method="get" action="zqzf.aspx">
<p>水印文字 <input type="text" name="stra" value="<%= Server.HtmlEncode(stra) %>" /> <input type="submit" value="生成" /></p>
</form>
<% if (stra != "") { %><p><img src="../images/w_gd.jpg?<%= DateTime.Now.Ticks %>" alt="<%= Server.HtmlEncode(stra) %>" /></p><% } %>
</body>
</html>
