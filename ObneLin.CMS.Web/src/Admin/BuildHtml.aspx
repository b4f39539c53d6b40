<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BuildHtml.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.BuildHtml" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成静态页</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="../index.html" target="_blank">浏览首页</a></p>
<h3>生成静态页</h3>
<p><asp:Button ID="Button1" runat="server" Text="生成首页" OnClick="Button1_Click" /></p>
<asp:Panel ID="Panel1" runat="server">
<p>栏目<br /><asp:ListBox ID="lbClassID" runat="server" Rows="8" /></p>
<p><asp:Button ID="btAll" runat="server" Text="生成全部栏目页" OnClick="btAll_Click" />
<asp:Button ID="btSel" runat="server" Text="生成所选栏目页" OnClick="btSel_Click" />
<asp:Button ID="btArticle" runat="server" Text="生成所选栏目的文章列表页" OnClick="btArticle_Click" /></p>
</asp:Panel>
<p>生成此日期以后添加的文章内容页:
<asp:DropDownList ID="ddlyear" runat="server" />年 <asp:DropDownList ID="ddlmonth" runat="server" />月 <asp:DropDownList ID="ddlday" runat="server" />日
<asp:Button ID="btbuildDate" runat="server" Text="生成内容页" OnClick="btbuildDate_Click" /></p>
<asp:Label ID="labinfo" runat="server" />
</form>
</body>
</html>
