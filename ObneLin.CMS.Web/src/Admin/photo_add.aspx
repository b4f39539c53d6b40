<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="photo_add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.photo_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>相册照片</title></head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
<p><a href="Index.aspx">管理首页</a> | <a href="photo_list.aspx">相册管理</a></p>
<h3>上传照片</h3>
<table cellpadding="4">
<tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" Width="300" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="照片" /></td><td>
    <asp:Image ID="Image1" runat="server" Width="140" /><br />
    <input type="file" name="file1" />
    <asp:Button ID="btUpoad" runat="server" Text="上传" OnClick="btUpoad_Click" />
    <asp:Button ID="btDel" runat="server" Text="删除" OnClick="btDel_Click" />
    <asp:Label ID="labmsg" runat="server" /><br />
    <asp:TextBox ID="LogoUrl" runat="server" /> <asp:TextBox ID="LogoPicName" runat="server" /></td></tr>
<tr><td>宽×高</td><td><asp:TextBox ID="txtWidth" runat="server" Width="60" /> × <asp:TextBox ID="txtHeight" runat="server" Width="60" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="发表" OnClick="Button1_Click" />
<asp:Label ID="labinfo" runat="server" />
<h3>本相册的照片</h3>
<asp:DataList ID="dl1" runat="server" DataKeyField="id" RepeatColumns="5" CellPadding="6"
    OnItemCreated="dl1_ItemCreated" OnDeleteCommand="dl1_DeleteCommand" OnItemCommand="dl1_ItemCommand" OnItemDataBound="dl1_ItemDataBound">
<ItemTemplate>
    <img src='<%# basepath + "/" + Eval("simgfile") %>' alt="" width="140" /><br />
    <span class="title"><%# Eval("title") %></span><br />
    <asp:LinkButton ID="lkSet" runat="server" CommandName="shezhi" Text="设为封面" />
    <asp:LinkButton ID="lkDel" runat="server" CommandName="delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
