<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="search.aspx.cs" Inherits="ObneLin.CMS.Web.search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
