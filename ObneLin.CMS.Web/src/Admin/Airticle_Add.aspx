<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Airticle_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Airticle_Add" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加文章</title></head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
<p><a href="Index.aspx">返回管理首页</a> | <a href="Article_List.aspx">文章管理</a></p>
<h3>添加文章</h3>
<p>标题 <asp:TextBox ID="txtTitle" runat="server" Columns="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题" Display="Dynamic" />
颜色 <asp:DropDownList ID="ddlforecolor" runat="server">
<asp:ListItem Value="">默认</asp:ListItem>
<asp:ListItem Value="#FF0000">红色</asp:ListItem>
<asp:ListItem Value="#0000FF">蓝色</asp:ListItem>
<asp:ListItem Value="#008000">绿色</asp:ListItem>
<asp:ListItem Value="#FF6600">橙色</asp:ListItem>
</asp:DropDownList></p>
<p><asp:CheckBox ID="cbFlash" runat="server" Text="幻灯" /> <asp:CheckBox ID="cbTop" runat="server" Text="置顶" />
<asp:CheckBox ID="cbHead" runat="server" Text="头条" /> <asp:CheckBox ID="cbCommend" runat="server" Text="推荐" /></p>
<p>分类 <asp:DropDownList ID="ddlClassID" runat="server" /> 专题 <asp:DropDownList ID="ddlSpecial" runat="server" /></p>
<p><asp:Label ID="Label1" runat="server" Text="图片" /> <asp:Image ID="Image1" runat="server" Width="140" /><br />
<input type="file" name="file1" /> <asp:Button ID="btUpoad" runat="server" Text="上传" OnClick="btUpoad_Click" CausesValidation="false" />
<asp:Label ID="labmsg" runat="server" /><br />
路径 <asp:TextBox ID="LogoUrl" runat="server" ReadOnly="true" /> 文件 <asp:TextBox ID="LogoPicName" runat="server" ReadOnly="true" /></p>
<p>作者 <asp:TextBox ID="txtAuthor" runat="server" /> 编辑 <asp:TextBox ID="txtEditor" runat="server" /> 来源 <asp:TextBox ID="txtSource" runat="server" /></p>
<p>链接 <asp:TextBox ID="txtLink" runat="server" /> 关键字 <asp:TextBox ID="txtKeyWord" runat="server" /></p>
<p>内容<br /><asp:TextBox ID="content5" runat="server" TextMode="MultiLine" Rows="12" Columns="80" /></p>
<p><asp:CheckBox ID="cbCheck" runat="server" Text="已审核" Checked="true" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
