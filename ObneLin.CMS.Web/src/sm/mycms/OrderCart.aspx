<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderCart.aspx.cs" Inherits="ObneLin.CMS.Web.sm.mycms.OrderCart" %>
<%@ Register Src="~/it/ascx/head.ascx" TagPrefix="uc" TagName="head" %>
<%@ Register Src="~/it/ascx/foot.ascx" TagPrefix="uc" TagName="foot" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>购物车</title></head>
<body>
<form id="form1" runat="server">
<uc:head ID="head1" runat="server" />
<p><a href="../default.aspx">会员中心</a> | 购物车</p>
<p><asp:Label ID="lblSelectAll" runat="server" Text="勾选要结算的商品：" /><asp:Label ID="lblEmptyCart" runat="server" Text="您的购物车是空的。" Visible="false" /></p>
<asp:Repeater ID="ShopRepeater" runat="server" OnItemDataBound="ShopRepeater_ItemDataBound">
<ItemTemplate>
<h4>店铺：<%# getShoppingName(Eval("ShopId").ToString()) %></h4>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>选择</th><th>图片</th><th>商品</th><th>单价</th><th>数量</th><th>小计</th><th></th></tr>
<asp:Repeater ID="cartRepeater" runat="server" OnItemCommand="cartRepeater_ItemCommand" OnItemDataBound="cartRepeater_ItemDataBound">
<ItemTemplate>
<tr><td><asp:CheckBox ID="cbSelect" runat="server" /><asp:Label ID="lblCartID" runat="server" Text='<%# Eval("ID") %>' style="display:none" /></td>
<td><asp:Image ID="ImgGoods" runat="server" Width="60" /></td>
<td><%# getGoodsName(Eval("GoodsId").ToString()) %></td>
<td><%# Eval("GoodsPrice") %></td>
<td><asp:LinkButton ID="lbDecrease" runat="server" CommandName="decrease" CommandArgument='<%# Eval("ID") %>' Text="-" />
<asp:TextBox ID="txtBuyNumber" runat="server" Text='<%# Eval("BuyNumber") %>' Columns="3" />
<asp:LinkButton ID="lbAdd" runat="server" CommandName="add" CommandArgument='<%# Eval("ID") %>' Text="+" /></td>
<td><%# subtotal(Convert.ToDecimal(Eval("GoodsPrice")), Convert.ToInt32(Eval("BuyNumber"))) %></td>
<td><asp:LinkButton ID="lbDelete" runat="server" CommandName="delete" CommandArgument='<%# Eval("ID") %>' Text="删除" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
</ItemTemplate>
</asp:Repeater>
<p>商品金额合计：<asp:Label ID="lblCartTotal" runat="server" /></p>
<p><asp:ImageButton ID="lbClearCart" runat="server" AlternateText="清空购物车" OnClick="lbClearCart_Click" />
<asp:ImageButton ID="lbGoShopping" runat="server" AlternateText="继续购物" OnClick="lbGoShopping_Click" />
<asp:ImageButton ID="LBPayMent" runat="server" AlternateText="去结算" OnClick="LBPayMent_Click" />
<asp:ImageButton ID="LinkButton1" runat="server" AlternateText="代客下单" OnClick="LinkButton1_Click" />
<asp:ImageButton ID="lbYZF" runat="server" AlternateText="" Visible="false" /></p>
<uc:foot ID="foot1" runat="server" />
</form>
</body>
</html>
