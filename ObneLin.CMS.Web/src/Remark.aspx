<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Remark.aspx.cs" Inherits="ObneLin.CMS.Web.Remark" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>评论</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
