<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="flash.ascx.cs" Inherits="ObneLin.CMS.Web.Sites.sm.ascx.flash" %>
<div class="flash">
<% if (pics != "") { string[] p = pics.Split('|'), l = links.Split('|'), t = texts.Split('|'); for (int i = 0; i < p.Length; i++) { %>
<div><a href="<%= basepath %>/<%= l[i] %>"><img src="<%= basepath %>/<%= p[i] %>" width="<%= focus_width %>" height="<%= focus_height %>" alt="" /></a><br />
<a href="<%= basepath %>/<%= l[i] %>"><%= Server.HtmlEncode(t[i]) %></a></div>
<% } } %>
</div>
