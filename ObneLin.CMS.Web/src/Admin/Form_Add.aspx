<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Form_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Form_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加自定义表单</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="FormList.aspx">自定义表单</a></p>
<h3>添加/修改自定义表单</h3>
<table cellpadding="4">
<tr><td>表单名称</td><td><asp:TextBox ID="txtFormName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFormName" ErrorMessage="请输入表单名称" /></td></tr>
<tr><td>数据表名</td><td><asp:TextBox ID="txtTableName" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
</table>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
