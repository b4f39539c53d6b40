<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="board_list.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.board_list" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商城公告</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="board_add.aspx?action=0">添加公告</a></p>
<h3>商城公告</h3>
<asp:DataList ID="DataList1" runat="server" DataKeyField="id" CellPadding="4" OnDeleteCommand="DataList1_DeleteCommand" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
    <%# Eval("id") %>. <a href='board_add.aspx?action=1&amp;id=<%# Eval("id") %>'><%# Eval("title") %></a>
    (<%# Eval("AddTime") %>)
    <asp:LinkButton ID="lkDel" runat="server" CommandName="delete" Text="删除" />
</ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
<asp:Label ID="labmsg" runat="server" />
</form>
</body>
</html>
