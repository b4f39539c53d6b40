<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ArticleSpecial.aspx.cs" Inherits="ObneLin.CMS.Web.ArticleSpecial" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专题文章</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
