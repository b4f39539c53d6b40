<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhotoAlbums_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Photo.PhotoAlbums_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加相册</title></head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
<p><a href="../Index.aspx">管理首页</a> | <a href="../photo_list.aspx">相册管理</a></p>
<h3>添加/修改相册</h3>
<table cellpadding="4">
<tr><td>相册名称</td><td><asp:TextBox ID="txtTitle" runat="server" Width="300" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入相册名称" Display="Dynamic" /></td></tr>
<tr><td>属性</td><td><asp:CheckBox ID="cbFlash" runat="server" Text="幻灯" /> <asp:CheckBox ID="cbTop" runat="server" Text="置顶" />
    <asp:CheckBox ID="cbHead" runat="server" Text="头条" /> <asp:CheckBox ID="cbCommend" runat="server" Text="推荐" /></td></tr>
<tr><td>分类</td><td><asp:DropDownList ID="ddlClassID" runat="server" /></td></tr>
<tr><td>专题</td><td><asp:DropDownList ID="ddlSpecial" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="封面图片" /></td><td>
    <asp:Image ID="Image1" runat="server" Width="140" /><br />
    <input type="file" name="file1" />
    <asp:Button ID="btUpoad" runat="server" Text="上传" CausesValidation="false" OnClick="btUpoad_Click" />
    <asp:Button ID="btDel" runat="server" Text="删除" CausesValidation="false" OnClick="btDel_Click" />
    <asp:Label ID="labmsg" runat="server" /><br />
    <asp:TextBox ID="LogoUrl" runat="server" /> <asp:TextBox ID="LogoPicName" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
<tr><td>来源</td><td><asp:TextBox ID="txtSource" runat="server" /></td></tr>
<tr><td>链接</td><td><asp:TextBox ID="txtLink" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtKeyWord" runat="server" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
<tr><td>审核</td><td><asp:CheckBox ID="cbCheck" runat="server" Text="已审核" Checked="true" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Label ID="labinfo" runat="server" />
</form>
</body>
</html>
