<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="db.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.db" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>数据替换</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">返回管理首页</a></p>
<h3>数据替换</h3>
<p>表 <asp:DropDownList ID="ddlTable" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTable_SelectedIndexChanged" />
字段 <asp:DropDownList ID="ddlField" runat="server" /></p>
<p>查找 <asp:TextBox ID="txtbefore" runat="server" /> 替换为 <asp:TextBox ID="txtafter" runat="server" /></p>
<p><asp:Button ID="btok" runat="server" Text="执行" OnClick="btok_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
