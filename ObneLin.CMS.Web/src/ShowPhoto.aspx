<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowPhoto.aspx.cs" Inherits="ObneLin.CMS.Web.ShowPhoto" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图片</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
