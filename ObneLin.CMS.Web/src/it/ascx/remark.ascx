<%@ Control Language="C#" AutoEventWireup="true" Inherits="ObneLin.CMS.BLL.Page.UCBasePage" %>
<%@ Register Src="~/sm/ascx/Remark.ascx" TagName="Remark" TagPrefix="uc1" %>
<%@ Register Src="~/sm/ascx/comment.ascx" TagName="comment" TagPrefix="uc1" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h2>评论：<a href='ShowArticle.aspx?id=<%= HttpUtility.UrlEncode(Request.QueryString["id"] ?? "") %>'><%= title %></a></h2>
<uc1:Remark ID="Remark1" runat="server" />
<uc1:comment ID="comment1" runat="server" />
<uc1:foot ID="foot1" runat="server" />
