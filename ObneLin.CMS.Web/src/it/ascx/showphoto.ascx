<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<asp:SqlDataSource ID="sdsPhoto" runat="server" ConnectionString="<%$ AppSettings:SQLConnString %>"
    SelectCommand="select * from t_photo where id=@id and albumsid in (select id from t_photoalbums where ischeck=1)">
    <SelectParameters><asp:QueryStringParameter Name="id" QueryStringField="id" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Repeater ID="rep1" runat="server" DataSourceID="sdsPhoto">
<ItemTemplate><h2><%# Eval("title") %></h2>
<p><img src='<%# Eval("imgfile") %>' alt="" /></p>
<p><%# Eval("content") %></p>
<p><a href='PhotoList.aspx?albumsid=<%# Eval("albumsid") %>'>返回相册</a></p></ItemTemplate>
</asp:Repeater>
<uc1:foot ID="foot1" runat="server" />
