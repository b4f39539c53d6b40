<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="comment1.aspx.cs" Inherits="ObneLin.CMS.Web.sm.ascx.Comment1" %>
<asp:Repeater ID="commentRepeater" runat="server">
<ItemTemplate><div class="comment"><p><b><%# Eval("username").ToString() == "" ? "游客" : HttpUtility.HtmlEncode(Eval("username").ToString()) %></b> <%# Eval("addtime", "{0:yyyy-MM-dd HH:mm}") %></p>
<p><%# HttpUtility.HtmlEncode(Eval("content").ToString()) %></p></div>
</ItemTemplate>
</asp:Repeater>
<div class="pager"><asp:Literal ID="litpage" runat="server" /></div>
