<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/it/ascx/head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="~/it/ascx/foot.ascx" TagName="foot" TagPrefix="uc1" %>
<script runat="server">
protected void Page_Load(object sender, EventArgs e)
{
    smRepeater1.SpecialID = Request.QueryString["specialid"];
    smPager1.PageSize = Convert.ToInt32(smRepeater1.DisplayItemCount);
    smPager1.CurrentPage = Request.QueryString["page"] == null ? 1 : int.Parse(Request.QueryString["page"]);
    smPager1.PageLink = Request.RawUrl;
    smPager1.RecordCount = smRepeater1.Bind();
}
</script>
<uc1:head ID="head1" runat="server" />
<asp:SqlDataSource ID="sdsSpecial" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_special where specialid=@specialid">
    <SelectParameters><asp:QueryStringParameter Name="specialid" QueryStringField="specialid" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Repeater ID="rep1" runat="server" DataSourceID="sdsSpecial">
<ItemTemplate><h2>专题：<%# Eval("specialname") %></h2><p><%# Eval("readme") %></p></ItemTemplate>
</asp:Repeater>
<ul><LORVONIX:smRepeater ID="smRepeater1" runat="server" DisplayItemCount="20" Orders="new">
<ItemTemplate><li><a href='ShowArticle.aspx?id=<%# Eval("id") %>'><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li></ItemTemplate>
</LORVONIX:smRepeater></ul>
<LORVONIX:smPager ID="smPager1" runat="server" />
<p><a href="Special.aspx">返回专题</a></p>
<uc1:foot ID="foot1" runat="server" />
