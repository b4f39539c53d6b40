<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="list.ascx.cs" Inherits="ObneLin.CMS.Web.it.ascx.list" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<p class="nav">当前位置：<asp:Literal ID="Literal1" runat="server" /></p>
<h2><%# classname %></h2>
<ul><asp:Repeater ID="rep1" runat="server">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
</asp:Repeater></ul>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
<h3>本类热门</h3>
<ul><LORVONIX:Article ID="a1" runat="server" ClassID='<%# classid %>' DisplayItemCount="10" Orders="hot">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<h3>本类推荐</h3>
<ul><LORVONIX:Article ID="Article1" runat="server" ClassID='<%# classid %>' Commend="1" DisplayItemCount="10" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<uc1:foot ID="foot1" runat="server" />
