<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Placard_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Placard_Add" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加公告</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="PlacardList.aspx">公告管理</a></p>
<h3>添加/修改公告</h3>
<p>标题 <asp:TextBox ID="txtTitle" runat="server" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入公告标题" /></p>
<p>内容<br /><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
