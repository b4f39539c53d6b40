<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="softlist.aspx.cs" Inherits="ObneLin.CMS.Web.sm.soft.softlist" %>
<%@ Register Src="~/it/ascx/head.ascx" TagPrefix="uc" TagName="head" %>
<%@ Register Src="~/it/ascx/foot.ascx" TagPrefix="uc" TagName="foot" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>下载列表</title></head>
<body>
<form id="form1" runat="server">
<uc:head ID="head1" runat="server" />
<p><asp:Literal ID="litnavition" runat="server" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>软件名称</th><th>版本</th><th>大小</th><th>更新时间</th><th>下载次数</th></tr>
<LORVONIX:Soft ID="rep11" runat="server">
<ItemTemplate>
<tr><td><a href="soft.aspx?id=<%# Eval("SoftID") %>"><%# Eval("SoftName") %></a></td><td><%# Eval("SoftVerSion") %></td>
<td><%# Eval("Size") %></td><td><%# Eval("SoftTime", "{0:yyyy-MM-dd}") %></td><td><%# Eval("AllHits") %></td></tr>
</ItemTemplate>
</LORVONIX:Soft>
</table>
<LORVONIX:smPager ID="smPager1" runat="server" />
<uc:foot ID="foot1" runat="server" />
</form>
</body>
</html>
