<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="GoodsLog.ascx.cs" Inherits="caltavia.Controls.ucGoodsLog" %>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>时间</th><th>操作人</th><th>内容</th></tr>
<asp:Repeater ID="repLog" runat="server">
<ItemTemplate>
<tr><td><%# Eval("OperDate") %></td><td><%# Eval("UserName") %></td><td><%# Eval("LogInfo") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
