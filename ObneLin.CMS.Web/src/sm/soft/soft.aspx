<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="soft.aspx.cs" Inherits="ObneLin.CMS.Web.sm.soft.soft" %>
<%@ Register Src="~/it/ascx/head.ascx" TagPrefix="uc" TagName="head" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= softname %></title></head>
<body>
<form id="form1" runat="server">
<uc:head ID="head1" runat="server" />
<p><asp:Literal ID="Literal1" runat="server" /> <asp:Label ID="lbClass" runat="server" /></p>
<asp:Repeater ID="softrep" runat="server">
<ItemTemplate>
<h3><%# Eval("SoftName") %> <%# Eval("SoftVerSion") %></h3>
<table border="1" cellpadding="4" cellspacing="0">
<tr><td>大小</td><td><%# Eval("Size") %></td></tr>
<tr><td>类型</td><td><%# Eval("SoftType") %></td></tr>
<tr><td>语言</td><td><%# Eval("Languages") %></td></tr>
<tr><td>授权</td><td><%# Eval("Impower") %></td></tr>
<tr><td>运行环境</td><td><%# Eval("RunSystem") %></td></tr>
<tr><td>作者</td><td><%# Eval("Author") %></td></tr>
<tr><td>更新时间</td><td><%# Eval("SoftTime") %></td></tr>
<tr><td>下载次数</td><td><%# Eval("AllHits") %></td></tr>
<tr><td>好评率</td><td><%# getbfb(Eval("Good").ToString(), Eval("bad").ToString()) %></td></tr>
<tr><td>下载地址</td><td><a href="<%# ResolveUrl("~/" + Eval("DownUrls")) %>">下载</a></td></tr>
</table>
<div><%# Server.HtmlDecode(Eval("Introduction").ToString()) %></div>
</ItemTemplate>
</asp:Repeater>
<h4>热门下载</h4>
<LORVONIX:Soft ID="rephit" runat="server" Orders="allhits">
<ItemTemplate><p><a href="soft.aspx?id=<%# Eval("SoftID") %>"><%# Eval("SoftName") %></a> (<%# Eval("AllHits") %>)</p></ItemTemplate>
</LORVONIX:Soft>
<h4>推荐下载</h4>
<LORVONIX:Soft ID="Soft1" runat="server" Commend="1">
<ItemTemplate><p><a href="soft.aspx?id=<%# Eval("SoftID") %>"><%# Eval("SoftName") %></a></p></ItemTemplate>
</LORVONIX:Soft>
</form>
</body>
</html>
