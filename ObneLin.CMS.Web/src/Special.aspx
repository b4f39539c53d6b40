<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Special.aspx.cs" Inherits="ObneLin.CMS.Web.Special" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专题</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
