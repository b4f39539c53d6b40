<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="board_add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.board_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商城公告</title></head>
<body>
<form id="Form2" runat="server">
<p><a href="../Index.aspx">管理首页</a> | <a href="board_list.aspx">商城公告</a></p>
<table cellpadding="4">
<tr><td><asp:Label ID="Label1" runat="server" Text="标题" /></td><td><asp:TextBox ID="txtTitle" runat="server" Width="400" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题" /></td></tr>
<tr><td>栏目</td><td><asp:DropDownList ID="boardclass" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="内容" /></td><td><asp:TextBox ID="content5" runat="server" TextMode="MultiLine" Rows="10" Columns="70" /></td></tr>
</table>
<asp:Button ID="btCommit" runat="server" Text="提交" OnClick="btCommit_Click" />
</form>
</body>
</html>
