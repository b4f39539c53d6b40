<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewsletterList.aspx.cs" Inherits="ObneLin.CMS.Web.NewsletterList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>公告</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
