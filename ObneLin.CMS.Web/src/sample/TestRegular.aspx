<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TestRegular.aspx.cs" Inherits="ObneLin.CMS.Web.sample.TestRegular" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>正则测试</title></head>
<body>
<form id="form1" runat="server">
<p>用正则表达式拆分标签参数（结果写到服务器控制台）。</p>
<asp:Button ID="Button1" runat="server" Text="测试" OnClick="Button1_Click" />
</form>
</body>
</html>
