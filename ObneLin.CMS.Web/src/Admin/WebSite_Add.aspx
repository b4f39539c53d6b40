<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebSite_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.WebSite_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>站点设置</title></head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
<p><a href="Index.aspx">管理首页</a> | <a href="WebSite.aspx">站点列表</a></p>
<table cellpadding="4">
<tr><td>上级站点</td><td><LORVONIX:ddlSite ID="ddlSite1" runat="server" /></td></tr>
<tr><td>站点名称</td><td><asp:TextBox ID="txtSiteName" runat="server" /></td></tr>
<tr><td>站点标题</td><td><asp:TextBox ID="txtSiteTitle" runat="server" /></td></tr>
<tr><td>访问地址</td><td><asp:TextBox ID="txtSiteUrl" runat="server" /></td></tr>
<tr><td>域名</td><td><asp:TextBox ID="txtSiteDomain" runat="server" /></td></tr>
<tr><td>站点目录</td><td><asp:TextBox ID="txtSiteDir" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtSiteKeyword" runat="server" /></td></tr>
<tr><td>站点描述</td><td><asp:TextBox ID="txtSiteDescription" runat="server" TextMode="MultiLine" Rows="3" /></td></tr>
<tr><td>版权信息</td><td><asp:TextBox ID="txtSiteCopyright" runat="server" /></td></tr>
<tr><td>站点EMAIL</td><td><asp:TextBox ID="txtSiteEmail" runat="server" /></td></tr>
<tr><td>审核</td><td><asp:CheckBox ID="cbCheck" runat="server" Text="限制访问" /></td></tr>
<tr><td colspan="2"><b>水印设置</b></td></tr>
<tr><td>宽 × 高</td><td><asp:TextBox ID="txtWidth" runat="server" Columns="5" /> × <asp:TextBox ID="txtHeight" runat="server" Columns="5" /></td></tr>
<tr><td>水印类型</td><td><asp:RadioButtonList ID="rblwater" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">文字水印</asp:ListItem><asp:ListItem Value="1">图片水印</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>位置</td><td><asp:DropDownList ID="ddlplace" runat="server">
<asp:ListItem Value="1">左上</asp:ListItem><asp:ListItem Value="2">中上</asp:ListItem><asp:ListItem Value="3">右上</asp:ListItem>
<asp:ListItem Value="4">左中</asp:ListItem><asp:ListItem Value="5">中间</asp:ListItem><asp:ListItem Value="6">右中</asp:ListItem>
<asp:ListItem Value="7">左下</asp:ListItem><asp:ListItem Value="8">中下</asp:ListItem><asp:ListItem Value="9">右下</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td>水印文字</td><td><asp:TextBox ID="txtInfo" runat="server" /></td></tr>
<tr><td>字号</td><td><asp:TextBox ID="txtFontSize" runat="server" Columns="5" /></td></tr>
<tr><td>颜色</td><td><asp:TextBox ID="txtFontColor" runat="server" Columns="8" /></td></tr>
<tr><td>字体</td><td><asp:DropDownList ID="ddlFontName" runat="server">
<asp:ListItem Value="Arial">Arial</asp:ListItem><asp:ListItem Value="Verdana">Verdana</asp:ListItem><asp:ListItem Value="Tahoma">Tahoma</asp:ListItem>
<asp:ListItem Value="Times New Roman">Times New Roman</asp:ListItem><asp:ListItem Value="宋体">宋体</asp:ListItem><asp:ListItem Value="黑体">黑体</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><td>水印图片</td><td><asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Image ID="Image1" runat="server" AlternateText="" />
<asp:HiddenField ID="HiddenField1" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btSave" runat="server" Text="保存" OnClick="btSave_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
