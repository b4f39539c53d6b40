<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="my.aspx.cs" Inherits="ObneLin.CMS.Web.sm.mycms.myBuy" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的订单</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../default.aspx">会员中心</a> | <a href="OrderCart.aspx">购物车</a> | 我的订单</p>
<p><asp:DropDownList ID="ddlWhere" runat="server">
<asp:ListItem Value="1">进行中的订单</asp:ListItem>
<asp:ListItem Value="2">已取消的订单</asp:ListItem>
<asp:ListItem Value="3">已完成的订单</asp:ListItem>
</asp:DropDownList> <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" /> <asp:Label ID="labmsg" runat="server" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="OrderId" CellPadding="4"
    OnItemDataBound="DataGrid1_ItemDataBound" OnItemCommand="DataGrid1_ItemCommand">
<Columns>
<asp:BoundColumn DataField="OrderId" HeaderText="订单号" />
<asp:TemplateColumn HeaderText="店铺"><ItemTemplate><%# GetName(Eval("ShopId").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="商品"><ItemTemplate><%# GetGoods(Eval("OrderId").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="OrderPrice" HeaderText="商品金额" DataFormatString="{0:0.00}" />
<asp:BoundColumn DataField="ShippingFee" HeaderText="运费" DataFormatString="{0:0.00}" />
<asp:BoundColumn DataField="CreateDate" HeaderText="下单时间" />
<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("OrderStatus").ToString(), Eval("ShippingStatus").ToString(), Eval("PayStatus").ToString()) %>
<asp:Image ID="imgzhifu" runat="server" AlternateText="已付款" Visible="false" />
<asp:Label ID="lblPayStatus" runat="server" Text='<%# Eval("PayStatus") %>' style="display:none" />
<asp:Label ID="lblShipStatus" runat="server" Text='<%# Eval("ShippingStatus") %>' style="display:none" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:Button ID="btok" runat="server" CommandName="btok" Text="确认收货" Visible="false" />
<asp:Button ID="btreturn" runat="server" CommandName="btreturn" Text="退货" Visible="false" />
<asp:Button ID="btcancel" runat="server" CommandName="btcancel" Text="取消订单" OnClientClick="return confirm('你要取消该订单吗？')"
 Visible='<%# Eval("OrderStatus").ToString() == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.未确认).ToString() %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</form>
</body>
</html>
