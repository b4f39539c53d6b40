<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="ObneLin.CMS.Web.List" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文章列表</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
