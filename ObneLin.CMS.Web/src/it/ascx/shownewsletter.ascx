<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<asp:SqlDataSource ID="sdsPlacard" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_placard where id=@id">
    <SelectParameters><asp:QueryStringParameter Name="id" QueryStringField="id" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Repeater ID="rep1" runat="server" DataSourceID="sdsPlacard">
<ItemTemplate><h2><%# Eval("title") %></h2>
<p class="info">发布时间：<%# Eval("addtime", "{0:yyyy-MM-dd HH:mm}") %></p>
<div class="content"><%# Eval("content") %></div></ItemTemplate>
</asp:Repeater>
<p><a href="NewsletterList.aspx">返回公告列表</a></p>
<uc1:foot ID="foot1" runat="server" />
