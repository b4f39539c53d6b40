<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialList2.aspx.cs" Inherits="ObneLin.CMS.Web.SpecialList2" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专题列表</title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phtemplate" runat="server" />
</form>
</body>
</html>
