<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_default.cs" Inherits="ObneLin.CMS.Web._default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>首页</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
