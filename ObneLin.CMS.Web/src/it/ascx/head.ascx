<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="head.ascx.cs" Inherits="ObneLin.CMS.Web.it.ascx.head" %>
<div class="head">
<h1>ObneLin CMS</h1>
<p><a href="<%= ResolveUrl("~/default.aspx") %>">首页</a>
<LORVONIX:Column ID="Column1" runat="server" ClassID="1" DisplayItemCount="20"><ItemTemplate> | <asp:HyperLink ID="hllink" runat="server" /></ItemTemplate></LORVONIX:Column>
| <a href="<%= ResolveUrl("~/Special.aspx") %>">专题</a> | <a href="<%= ResolveUrl("~/NewsletterList.aspx") %>">公告</a> | <a href="<%= ResolveUrl("~/search.aspx") %>">搜索</a> | <a href="<%= ResolveUrl("~/sm/login.aspx") %>">会员登录</a></p>
</div>
