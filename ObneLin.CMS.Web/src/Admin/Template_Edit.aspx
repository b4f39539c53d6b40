<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Template_Edit.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Template_Edit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑模板</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="Template_List.aspx">模板管理</a></p>
<h3>编辑模板</h3>
<p>文件 <asp:TextBox ID="txtFilePath" runat="server" Columns="80" ReadOnly="true" />
编码 <asp:DropDownList ID="ddlEncode" runat="server">
<asp:ListItem Value="utf-8">utf-8</asp:ListItem>
<asp:ListItem Value="gb2312">gb2312</asp:ListItem>
<asp:ListItem Value="utf-16">utf-16</asp:ListItem>
</asp:DropDownList></p>
<p><asp:TextBox ID="txtFileContent" runat="server" TextMode="MultiLine" Rows="25" Columns="100" /></p>
<p><asp:Button ID="btnSave" runat="server" Text="保存" /> <asp:Label ID="lblNew" runat="server" Visible="false" /></p>
<asp:Label ID="lblMsg" runat="server" />
</form>
</body>
</html>
