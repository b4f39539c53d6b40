<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SysCache.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.BuildListHtml" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成列表页</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">返回管理首页</a></p>
<h3>生成列表页</h3>
<asp:Panel ID="Panel1" runat="server">
<p>栏目<br /><asp:ListBox ID="lbClassID" runat="server" Rows="8" /></p>
<p><asp:Button ID="btAll" runat="server" Text="生成全部栏目页" OnClick="btAll_Click" />
<asp:Button ID="btSel" runat="server" Text="生成所选栏目页" OnClick="btSel_Click" /></p>
</asp:Panel>
<asp:Label ID="labinfo" runat="server" />
</form>
</body>
</html>
