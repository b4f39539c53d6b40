<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h2>文章搜索</h2>
<p>标题包含 <asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="搜索" /></p>
<asp:SqlDataSource ID="sdsSearch" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select top 100 * from t_article where ischeck=1 and title like '%' + @keyword + '%' order by addtime desc">
    <SelectParameters><asp:ControlParameter Name="keyword" ControlID="keyword" PropertyName="Text" /></SelectParameters>
</asp:SqlDataSource>
<ul><asp:Repeater ID="rep1" runat="server" DataSourceID="sdsSearch">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
</asp:Repeater></ul>
<uc1:foot ID="foot1" runat="server" />
