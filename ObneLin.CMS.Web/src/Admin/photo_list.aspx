<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="photo_list.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.photo_list" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>相册管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="Photo/PhotoAlbums_Add.aspx">添加相册</a></p>
<h3>相册管理</h3>
<p>相册名称 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" RepeatColumns="4" CellPadding="6"
    OnDeleteCommand="DataList1_DeleteCommand" OnItemCreated="DataList1_ItemCreated" OnItemCommand="DataList1_ItemCommand" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
    <img src='<%# "../" + Eval("simgfile") %>' alt="" width="140" /><br />
    <span class="title"><%# Eval("title") %></span><br />
    <a href='Photo/PhotoAlbums_Add.aspx?albumsid=<%# Eval("id") %>'>修改</a>
    <a href='photo_add.aspx?albumsid=<%# Eval("id") %>'>照片</a>
    <asp:LinkButton ID="lkDel" runat="server" CommandName="delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
