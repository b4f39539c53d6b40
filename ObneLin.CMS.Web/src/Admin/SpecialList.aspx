<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialList.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.SpecialList" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专题管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="Special_Add.aspx">添加专题</a></p>
<h3>专题管理</h3>
<p>站点 <LORVONIX:ddlSite ID="ddlSite1" runat="server" /> 专题名称 <asp:TextBox ID="txtKeyWord" runat="server" />
<asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" /> <asp:Label ID="lblMSG" runat="server" /></p>
<table border="1" cellpadding="4">
<tr><th>选择</th><th>ID</th><th>专题名称</th><th>目录</th><th>图片</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemCreated="Repeater1_ItemCreated" OnItemDataBound="Repeater1_ItemDataBound">
<ItemTemplate><tr>
<td><asp:CheckBox ID="WillBeDeleted" runat="server" /><asp:HiddenField ID="hfid" runat="server" Value='<%# Eval("SpecialID") %>' /></td>
<td><%# Eval("SpecialID") %></td>
<td><%# Server.HtmlEncode(Eval("SpecialName").ToString()) %></td>
<td><%# Eval("SpecialDir") %></td>
<td><%# Eval("PicUrl") %></td>
<td><a href='Special_Add.aspx?id=<%# Eval("SpecialID") %>'>修改</a>
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("SpecialID") %>' Text="删除" /></td>
</tr></ItemTemplate>
</asp:Repeater>
</table>
<p><asp:DropDownList ID="ddloperation" runat="server">
<asp:ListItem Value="0">选择操作</asp:ListItem>
<asp:ListItem Value="1">删除</asp:ListItem>
</asp:DropDownList> <asp:Button ID="btOK" runat="server" Text="执行" OnClick="btOK_Click" /></p>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
