<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhotoAlbums.aspx.cs" Inherits="ObneLin.CMS.Web.PhotoAlbums" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>相册</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
