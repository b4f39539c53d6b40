<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ArticleLabelMemo.aspx.cs" Inherits="ObneLin.CMS.Web.LabelMemo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文章标签代码</title></head>
<body>
<form id="form1" runat="server">
<p><a href="default.aspx">首页</a></p>
<h3>文章标签代码</h3>
<table cellpadding="4">
<tr><td>站点</td><td><LORVONIX:ddlSite ID="ddlSite1" runat="server" /></td></tr>
<tr><td>分类</td><td><asp:DropDownList ID="ddlClassID" runat="server" /></td></tr>
<tr><td>专题</td><td><asp:DropDownList ID="ddlSpecial" runat="server" /></td></tr>
<tr><td>条数</td><td><asp:DropDownList ID="ddlCount" runat="server">
    <asp:ListItem>5</asp:ListItem><asp:ListItem Selected="True">10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>30</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlOrders" runat="server">
    <asp:ListItem Value="new">最新</asp:ListItem><asp:ListItem Value="hot">最热</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>属性</td><td><asp:CheckBox ID="cbFlash" runat="server" Text="幻灯" /> <asp:CheckBox ID="cbIsTop" runat="server" Text="置顶" />
    <asp:CheckBox ID="cbCommend" runat="server" Text="推荐" /> <asp:CheckBox ID="cbHead" runat="server" Text="头条" /></td></tr>
<tr><td>标题长度</td><td><asp:TextBox ID="txtTitleLen" runat="server" Text="0" Columns="5" /> 内容长度 <asp:TextBox ID="txtContentLen" runat="server" Text="0" Columns="5" /></td></tr>
</table>
<h4>控件标签</h4>
<p><asp:Button ID="btLabel" runat="server" Text="生成控件代码" OnClick="btLabel_Click" /> <asp:Button ID="btpriview" runat="server" Text="预览" OnClick="btpriview_Click" /></p>
<asp:TextBox ID="txtContents" runat="server" TextMode="MultiLine" Rows="10" Columns="100" />
<ul><LORVONIX:Article ID="Article1" runat="server">
<ItemTemplate><li><a title='<%# Eval("title") %>' href='ShowArticle.aspx?id=<%# Eval("id") %>' target="_blank"><%# Eval("title") %></a></li></ItemTemplate>
</LORVONIX:Article></ul>
<h4>静态模板标签</h4>
<p><asp:Button ID="btstaticlabel" runat="server" Text="生成模板标签" OnClick="btstaticlabel_Click" /> <asp:Button ID="btstaticpriview" runat="server" Text="预览" OnClick="btstaticpriview_Click" /></p>
<asp:TextBox ID="txtContents0" runat="server" TextMode="MultiLine" Rows="10" Columns="100" />
<ul><asp:Literal ID="litInfo" runat="server" /></ul>
</form>
</body>
</html>
