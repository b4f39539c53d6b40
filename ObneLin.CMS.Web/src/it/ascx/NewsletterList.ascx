<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h2>网站公告</h2>
<asp:SqlDataSource ID="sdsPlacard" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_placard where siteid in (select id from t_website where sitedir=@sitedir) order by id desc">
    <SelectParameters><asp:Parameter Name="sitedir" DefaultValue="<%$ AppSettings:sitepath %>" /></SelectParameters>
</asp:SqlDataSource>
<ul><asp:Repeater ID="rep1" runat="server" DataSourceID="sdsPlacard">
<ItemTemplate><li><a href='ShowNewsletter.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
</asp:Repeater></ul>
<uc1:foot ID="foot1" runat="server" />
