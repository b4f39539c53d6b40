<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowArticle.cs" Inherits="ObneLin.CMS.Web.ShowArticle" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文章</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
