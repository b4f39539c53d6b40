<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Channel_List.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Channel_List" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>频道管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="Channel_Add.aspx">添加频道</a></p>
<h3>频道管理</h3>
<p>站点 <LORVONIX:ddlSite ID="ddlSite1" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" /> <asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4">
<tr><th>ID</th><th>频道名称</th><th>目录</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemCreated="Repeater1_ItemCreated" OnItemDataBound="Repeater1_ItemDataBound">
<ItemTemplate><tr>
<td><%# Eval("ChannelID") %></td>
<td><%# Server.HtmlEncode(Eval("ChannelName").ToString()) %></td>
<td><%# Eval("ChannelDir") %></td>
<td><a href='class_list.aspx?ChannelID=<%# Eval("ChannelID") %>'>分类</a>
<a href='Channel_Add.aspx?channelid=<%# Eval("ChannelID") %>'>修改</a>
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("ChannelID") %>' Text="删除" /></td>
</tr></ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
