<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<asp:SqlDataSource ID="sdsAlbum" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_photoalbums where ischeck=1 and id=@albumsid">
    <SelectParameters><asp:QueryStringParameter Name="albumsid" QueryStringField="albumsid" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:SqlDataSource ID="sdsPhotos" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_photo where albumsid in (select id from t_photoalbums where ischeck=1 and id=@albumsid) order by id">
    <SelectParameters><asp:QueryStringParameter Name="albumsid" QueryStringField="albumsid" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Repeater ID="rep1" runat="server" DataSourceID="sdsAlbum">
<ItemTemplate><h2><%# Eval("title") %></h2><p><%# Eval("content") %></p>
<p><a href='PhotoAlbums.aspx?classid=<%# Eval("classid") %>'>返回相册</a></p></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="rep2" runat="server" DataSourceID="sdsPhotos">
<ItemTemplate><div class="photo"><a href='ShowPhoto.aspx?id=<%# Eval("id") %>'><img src='<%# Eval("simgfile") %>' alt="" /><br /><%# Eval("title") %></a></div></ItemTemplate>
</asp:Repeater>
<uc1:foot ID="foot1" runat="server" />
