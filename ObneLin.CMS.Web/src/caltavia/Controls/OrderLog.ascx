<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="OrderLog.ascx.cs" Inherits="caltavia.Controls.ucOrderLog" %>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>时间</th><th>操作人</th><th>订单状态</th><th>配送状态</th><th>付款状态</th><th>内容</th></tr>
<asp:Repeater ID="repLog" runat="server">
<ItemTemplate>
<tr><td><%# Eval("LogDate") %></td><td><%# Eval("LogUser") %></td>
<td><%# getOrderStatus(Eval("OrderStatus").ToString()) %></td><td><%# getShipStatus(Eval("ShippingStatus").ToString()) %></td>
<td><%# getPayStatus(Eval("PayStatus").ToString()) %></td><td><%# Eval("LogContent") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
