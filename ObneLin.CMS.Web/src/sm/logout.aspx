<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="logout.aspx.cs" Inherits="ObneLin.CMS.Web.sm.logout" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>退出</title></head>
<body><form id="form1" runat="server">已退出登录。</form></body>
</html>
