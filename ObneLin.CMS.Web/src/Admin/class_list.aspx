<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="class_list.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Class_List" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>分类管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <asp:HyperLink ID="HyperLink2" runat="server" /></p>
<h3>分类管理 <asp:Label ID="labclass" runat="server" /></h3>
<p>频道 <LORVONIX:ddlChannel ID="ddlChannel1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlChannel1_SelectedIndexChanged" /></p>
<asp:DataList ID="DataList1" runat="server" DataKeyField="classid" OnItemDataBound="DataList1_ItemDataBound" OnItemCommand="DataList1_ItemCommand">
<HeaderTemplate>ID | 分类名称 | 目录 | 子分类数 | 操作</HeaderTemplate>
<ItemTemplate>
<asp:Label ID="ClassID" runat="server" /> | <asp:Label ID="ClassName" runat="server" /> | <%# Eval("classdir") %> | <%# Eval("child") %> |
<a href='Class_Add.aspx?ChannelID=<%# ddlChannel1.SelectedValue %>&amp;ParentID=<%# Eval("ClassID") %>'>添加子分类</a>
<a href='Class_modify.aspx?ChannelID=<%# ddlChannel1.SelectedValue %>&amp;ParentID=<%# Eval("parentid") %>&amp;ClassID=<%# Eval("ClassID") %>&amp;ClassName=<%# Server.UrlEncode(Eval("ClassName").ToString().Replace("|--", "").Trim('　')) %>&amp;classdir=<%# Server.UrlEncode(Eval("classdir").ToString()) %>&amp;linkurl=<%# Server.UrlEncode(Eval("linkurl").ToString()) %>'>修改</a>
<asp:LinkButton ID="Link_delete" runat="server" CommandName="delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
