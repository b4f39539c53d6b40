<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdList_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.AdList_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加广告</title></head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
<p><a href="Index.aspx">管理首页</a> | <a href="AdList.aspx">广告管理</a></p>
<h3>添加/修改广告</h3>
<table cellpadding="4">
<tr><td>广告位</td><td><asp:DropDownList ID="ddlAdPlace" runat="server" /></td></tr>
<tr><td>广告类型</td><td><asp:DropDownList ID="ddlType" runat="server">
<asp:ListItem Value="0" Text="固定广告" />
<asp:ListItem Value="1" Text="弹出广告" />
<asp:ListItem Value="2" Text="漂浮广告" />
</asp:DropDownList></td></tr>
<tr><td>广告形式</td><td><asp:RadioButton ID="rbpic" runat="server" GroupName="adkind" Text="图片" Checked="true" />
<asp:RadioButton ID="rbflash" runat="server" GroupName="adkind" Text="Flash动画" /></td></tr>
<tr><td>广告标题</td><td><asp:TextBox ID="txtTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入广告标题" /></td></tr>
<tr><td>链接地址</td><td><asp:TextBox ID="txturl" runat="server" Text="http://" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="图片/Flash" /></td><td><asp:Image ID="Image1" runat="server" /><br />
<input type="file" name="file1" /> <asp:Button ID="btUpoad" runat="server" Text="上传" OnClick="btUpoad_Click" CausesValidation="false" />
<asp:Button ID="btDel" runat="server" Text="删除" OnClick="btDel_Click" CausesValidation="false" />
<asp:Label ID="labmsg" runat="server" /><br />
路径 <asp:TextBox ID="LogoUrl" runat="server" /> 文件名 <asp:TextBox ID="LogoPicName" runat="server" /></td></tr>
<tr><td>宽度</td><td><asp:TextBox ID="txtWidth" runat="server" Text="468" /></td></tr>
<tr><td>高度</td><td><asp:TextBox ID="txtHeight" runat="server" Text="60" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="cbCheck" runat="server" Text="审核" /></td></tr>
</table>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
