<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="share.aspx.cs" Inherits="ObneLin.CMS.Web.sm.ascx.share" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>分享</title></head>
<body>
<h3>分享文章</h3>
<p>复制下面的地址发给朋友：</p>
<p><input type="text" readonly="readonly" size="80" value="<%= HttpUtility.HtmlAttributeEncode(Request.Url.GetLeftPart(UriPartial.Authority) + ResolveUrl("~/ShowArticle.aspx") + "?id=" + HttpUtility.UrlEncode(Request.QueryString["id"] ?? "")) %>" /></p>
<p><a href="<%= ResolveUrl("~/ShowArticle.aspx") %>?id=<%= HttpUtility.UrlEncode(Request.QueryString["id"] ?? "") %>">返回文章</a></p>
</body>
</html>
