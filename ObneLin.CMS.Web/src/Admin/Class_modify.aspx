<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Class_modify.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.class_modify" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改分类</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="class_list.aspx?ChannelID=1" Text="分类管理" /></p>
<h3>修改分类</h3>
<p>上级分类 <asp:DropDownList ID="ddlClassID" runat="server" /></p>
<p>分类名称 <asp:TextBox ID="txtClassName" runat="server" /></p>
<p>分类目录 <asp:TextBox ID="txtClassDir" runat="server" /></p>
<p>链接地址 <asp:TextBox ID="txtLinkUrl" runat="server" /></p>
<p>列表页模板 <asp:TextBox ID="txtListPageTemplate" runat="server" Columns="40" /></p>
<p>内容页模板 <asp:TextBox ID="txtContentPageTemplate" runat="server" Columns="40" /></p>
<asp:TextBox ID="TextBox1" runat="server" Visible="false" /><asp:TextBox ID="TextBox2" runat="server" Visible="false" /><asp:TextBox ID="TextBox3" runat="server" Visible="false" /><asp:TextBox ID="TextBox5" runat="server" Visible="false" />
<p>内容页格式 <asp:DropDownList ID="ddlContentPageFormat" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlContentPageFormat_SelectedIndexChanged">
<asp:ListItem Value="{yyyy}-{MM}/{dd}/{ID}.html">{yyyy}-{MM}/{dd}/{ID}.html</asp:ListItem>
<asp:ListItem Value="{yyyy}-{MM}-{dd}/{ID}.html">{yyyy}-{MM}-{dd}/{ID}.html</asp:ListItem>
<asp:ListItem Value="{yyyy}-{MM}/{ID}.html">{yyyy}-{MM}/{ID}.html</asp:ListItem>
<asp:ListItem Value="{ID}.html">{ID}.html</asp:ListItem>
</asp:DropDownList> <asp:Label ID="labContentPageFormat" runat="server" /></p>
<p>说明 <asp:TextBox ID="txtReadme" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></p>
<p>列表页导航 <asp:TextBox ID="txtListNavigation" runat="server" Columns="60" /></p>
<p>内容页导航 <asp:TextBox ID="txtContentNavigation" runat="server" Columns="60" /></p>
<p><asp:CheckBox ID="ckShowOnIndex" runat="server" Text="在首页显示" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="重置" Visible="false" /> <asp:Label ID="labmsg" runat="server" /></p>
</form>
</body>
</html>
