<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Article_List.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Article_List" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文章管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="Airticle_Add.aspx">添加文章</a></p>
<h3>文章管理</h3>
<p>分类 <asp:DropDownList ID="ddlClassID" runat="server" />
<asp:CheckBox ID="cbFlash" runat="server" Text="幻灯" /> <asp:CheckBox ID="cbIsTop" runat="server" Text="置顶" />
<asp:CheckBox ID="cbHead" runat="server" Text="头条" /> <asp:CheckBox ID="cbCommend" runat="server" Text="推荐" />
标题 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4">
<tr><th>选择</th><th>ID</th><th>标题</th><th>分类</th><th>审核</th><th>添加时间</th><th>静态页</th><th>操作</th></tr>
<asp:Repeater ID="Repeater_Article" runat="server" OnItemCommand="Repeater_Article_ItemCommand" OnItemCreated="Repeater_Article_ItemCreated" OnItemDataBound="Repeater_Article_ItemDataBound">
<ItemTemplate><tr>
<td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("ID") %>' /></td>
<td><%# Eval("ID") %></td>
<td><span style='color:<%# Eval("forecolor") %>'><%# Server.HtmlEncode(Eval("Title").ToString()) %></span></td>
<td><%# Eval("ClassName") %></td>
<td><%# Eval("ischeck").ToString() == "1" ? "是" : "否" %></td>
<td><%# Eval("addtime") %></td>
<td><%# Eval("filename") %></td>
<td><a href='Article_Modify.aspx?id=<%# Eval("ID") %>'>修改</a><asp:LinkButton ID="lkDel" runat="server" Visible="false" /></td>
</tr></ItemTemplate>
</asp:Repeater>
</table>
<p><asp:DropDownList ID="ddloperation" runat="server">
<asp:ListItem Value="0">选择操作</asp:ListItem>
<asp:ListItem Value="1">删除</asp:ListItem>
<asp:ListItem Value="2">审核</asp:ListItem>
<asp:ListItem Value="3">取消审核</asp:ListItem>
<asp:ListItem Value="4">生成静态页</asp:ListItem>
</asp:DropDownList> <asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
