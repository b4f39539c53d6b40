<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="showarticle.ascx.cs" Inherits="ObneLin.CMS.Web.it.ascx.showarticle" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<%@ Register Src="~/sm/ascx/Remark.ascx" TagName="Remark" TagPrefix="uc1" %>
<%@ Register Src="~/sm/ascx/comment.ascx" TagName="comment" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<p class="nav">当前位置：<asp:Literal ID="Literal1" runat="server" /> <%# title %></p>
<asp:Repeater ID="rep1" runat="server">
<ItemTemplate>
<h2 style='color:<%# Eval("forecolor") %>'><%# Eval("title") %></h2>
<p class="info">来源：<%# Eval("source") %> 作者：<%# Eval("author") %> 时间：<%# Eval("addtime", "{0:yyyy-MM-dd HH:mm}") %> 浏览：<%# Eval("totalviews") %></p>
<div class="content"><%# Server.HtmlDecode(Eval("content").ToString()) %></div>
</ItemTemplate>
</asp:Repeater>
<p><a href='Remark.aspx?id=<%# HttpUtility.UrlEncode(id) %>'>查看评论</a> | <a href='sm/ascx/share.aspx?id=<%# HttpUtility.UrlEncode(id) %>'>分享</a></p>
<uc1:Remark ID="Remark1" runat="server" />
<uc1:comment ID="comment1" runat="server" />
<uc1:foot ID="foot1" runat="server" />
