<%@ Control Language="C#" AutoEventWireup="true" Inherits="ObneLin.CMS.BLL.Page.UCBasePage" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h2><%= classname %></h2>
<asp:SqlDataSource ID="sdsAlbums" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_photoalbums where ischeck=1 and classid=@classid order by id desc">
    <SelectParameters><asp:QueryStringParameter Name="classid" QueryStringField="classid" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Repeater ID="rep1" runat="server" DataSourceID="sdsAlbums">
<ItemTemplate><div class="album"><a href='PhotoList.aspx?albumsid=<%# Eval("id") %>'><img src='<%# Eval("simgfile") %>' alt="" /><br /><%# Eval("title") %></a></div></ItemTemplate>
</asp:Repeater>
<uc1:foot ID="foot1" runat="server" />
