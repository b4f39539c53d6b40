<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModifyRole.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.User.ModifyRole" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改角色</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="RoleAdmin.aspx">角色列表</a></p>
<h3><asp:Label ID="RoleLabel" runat="server" /></h3>
<p>角色名称 <asp:TextBox ID="TxtNewname" runat="server" />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:Button ID="RemoveRoleButton" runat="server" Text="删除角色" OnClick="RemoveRoleButton_Click" OnClientClick="return confirm('确定删除该角色？');" />
<asp:Label ID="labmsg" runat="server" /></p>
<h4>权限</h4>
<asp:DataList ID="dlRight" runat="server" OnItemDataBound="dlRight_ItemDataBound">
<ItemTemplate>
<b><%# Eval("Description") %></b>
<asp:DataList ID="dlSubRight" runat="server" RepeatDirection="Horizontal" OnItemDataBound="dlSubRight_ItemDataBound">
<ItemTemplate><%# Eval("Description") %></ItemTemplate>
</asp:DataList>
</ItemTemplate>
</asp:DataList>
<p><asp:Button ID="btSave" runat="server" Text="保存权限" OnClick="btSave_Click" />
<input id="Button2" type="button" runat="server" value="返回" onclick="location.href='RoleAdmin.aspx'" /></p>
</form>
</body>
</html>
