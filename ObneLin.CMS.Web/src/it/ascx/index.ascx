<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="index.ascx.cs" Inherits="ObneLin.CMS.Web.it.ascx.index" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<%@ Register Src="flash.ascx" TagName="flash" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h3>图片新闻</h3>
<uc1:flash ID="flash1" runat="server" Width="300" Height="200" />
<h3>头条</h3>
<LORVONIX:Article ID="a1" runat="server" Head="1" DisplayItemCount="2" Orders="new">
<ItemTemplate><h4><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></h4></ItemTemplate></LORVONIX:Article>
<h3>最新文章</h3>
<ul><LORVONIX:Article ID="Article1" runat="server" ClassID="0" DisplayItemCount="10" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li></ItemTemplate></LORVONIX:Article></ul>
<h3><a href="List.aspx?classid=1">新闻</a></h3>
<ul><LORVONIX:Article ID="Article2" runat="server" ClassID="1" DisplayItemCount="10" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<h3>推荐</h3>
<ul><LORVONIX:Article ID="Article3" runat="server" Commend="1" DisplayItemCount="10" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<h3>置顶</h3>
<ul><LORVONIX:Article ID="Article4" runat="server" IsTop="1" DisplayItemCount="10" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<h3>热门</h3>
<ul><LORVONIX:Article ID="Article5" runat="server" DisplayItemCount="10" Orders="hot">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> (<%# Eval("totalviews") %>)</li></ItemTemplate></LORVONIX:Article></ul>
<h3>图片文章</h3>
<LORVONIX:Article ID="Article6" runat="server" Type="pic" DisplayItemCount="4" Orders="new">
<ItemTemplate><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><img src='<%# Eval("imgfile") %>' width="140" alt="" /><%# Eval("title") %></a> </ItemTemplate></LORVONIX:Article>
<h3>幻灯文章</h3>
<ul><LORVONIX:Article ID="Article7" runat="server" Flash="1" DisplayItemCount="5" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<h3>新闻排行</h3>
<ul><LORVONIX:Article ID="Article8" runat="server" ClassID="1" DisplayItemCount="10" Orders="hot">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a></li></ItemTemplate></LORVONIX:Article></ul>
<h3>友情链接</h3>
<LORVONIX:FriendLink ID="friendlink1" runat="server" DisplayItemCount="20">
<ItemTemplate><a href='<%# Eval("url") %>' target="_blank"><%# Eval("title") %></a> </ItemTemplate></LORVONIX:FriendLink>
<uc1:foot ID="foot1" runat="server" />
