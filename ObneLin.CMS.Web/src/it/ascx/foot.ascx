<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="foot.ascx.cs" Inherits="ObneLin.CMS.Web.it.ascx.foot" %>
<div class="foot">
<p><a href="<%= ResolveUrl("~/default.aspx") %>">首页</a> | <a href="<%= ResolveUrl("~/SpecialList2.aspx") %>">专题列表</a> | <a href="<%= ResolveUrl("~/NewsletterList.aspx") %>">公告</a> | <a href="<%= ResolveUrl("~/ArticleLabelMemo.aspx") %>">标签代码</a></p>
<p>Copyright &copy; ObneLin CMS</p>
</div>
