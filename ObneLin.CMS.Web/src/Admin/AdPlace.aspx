<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdPlace.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.AdPlace" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>广告位管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <a href="AdList.aspx">广告管理</a></p>
<h3>广告位管理</h3>
<p>广告位名称 <asp:TextBox ID="txtKeyWord" runat="server" /> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
<asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>选择</th><th>ID</th><th>名称</th><th>JS文件名</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate>
<tr>
<td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("boardid") %>' /></td>
<td><%# Eval("boardid") %></td>
<td><asp:TextBox ID="txtBoardName" runat="server" Text='<%# Eval("boardname") %>' /></td>
<td><asp:TextBox ID="txtFileName" runat="server" Text='<%# Eval("filename") %>' /></td>
<td><asp:LinkButton ID="lkModify" runat="server" CommandName="modify" CommandArgument='<%# Eval("boardid") %>' Text="修改" />
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("boardid") %>' Text="删除" OnClientClick="return confirm('确定要删除该广告位吗？')" /></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>批量操作 <asp:DropDownList ID="ddloperation" runat="server">
<asp:ListItem Value="0" Text="请选择" />
<asp:ListItem Value="1" Text="删除选中" />
</asp:DropDownList> <asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
<h4>添加广告位</h4>
<p>名称 <asp:TextBox ID="txtBoardNameAdd" runat="server" />
JS文件名 <asp:TextBox ID="txtFileNameAdd" runat="server" />
<asp:Button ID="btAdd" runat="server" Text="添加" OnClick="btAdd_Click" /></p>
</form>
</body>
</html>
