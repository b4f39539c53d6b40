<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="order.aspx.cs" Inherits="ObneLin.CMS.Web.sm.mycms.order" %>
<%@ Register Src="~/it/ascx/head.ascx" TagPrefix="uc" TagName="head" %>
<%@ Register Src="~/it/ascx/foot.ascx" TagPrefix="uc" TagName="foot" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>填写订单</title>
<script type="text/javascript">
function invoice() { document.getElementById('invoicebox').style.display = document.getElementById('cbinvoice').checked ? '' : 'none'; }
function Remark() { document.getElementById('remarkbox').style.display = document.getElementById('cbRemark').checked ? '' : 'none'; }
window.onload = function () { invoice(); Remark(); };
</script>
</head>
<body>
<form id="form1" runat="server">
<uc:head ID="head1" runat="server" />
<p><a href="../default.aspx">会员中心</a> | <a href="OrderCart.aspx">购物车</a> | 填写订单</p>
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<h4>购物清单</h4>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>店铺</th><th>商品</th><th>单价</th><th>数量</th><th>小计</th></tr>
<asp:Repeater ID="cartRepeater" runat="server">
<ItemTemplate>
<tr><td><%# getShoppingName(Eval("ShopId").ToString()) %></td><td><%# getGoodsName(Eval("GoodsId").ToString()) %></td>
<td><%# Eval("GoodsPrice") %></td><td><%# Eval("BuyNumber") %></td>
<td><%# subtotal(Convert.ToDecimal(Eval("GoodsPrice")), Convert.ToInt32(Eval("BuyNumber"))) %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>商品金额合计：<asp:Label ID="lblCartTotal" runat="server" /></p>
<h4>收货人</h4>
<asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
<asp:Repeater ID="Repeater1" runat="server" OnItemCommand="Repeater1_ItemCommand">
<ItemTemplate>
<p><asp:RadioButton ID="RdoUser" runat="server" GroupName="consignee" AutoPostBack="true" OnCheckedChanged="RdoUser_CheckedChanged" />
<asp:Label ID="lblConsigneeId" runat="server" Text='<%# Eval("ID") %>' style="display:none" />
<%# Eval("Name") %>，<%# Eval("Address") %>，<%# Eval("PostCode") %>，<%# Eval("Tel") %> <%# Eval("Mobile") %></p>
</ItemTemplate>
<FooterTemplate>
<p><asp:RadioButton ID="RdoUserOther" runat="server" GroupName="consignee" Text="使用新的收货地址" AutoPostBack="true" OnCheckedChanged="RdoUserOther_CheckedChanged" /></p>
</FooterTemplate>
</asp:Repeater>
<asp:Panel ID="Panel1" runat="server" Visible="false">
<table cellpadding="4">
<tr><td>地区</td><td>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server" RenderMode="Inline"><ContentTemplate>
        <asp:DropDownList ID="ddlprovince" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlprovince_SelectedIndexChanged" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server" RenderMode="Inline"><ContentTemplate>
        <asp:DropDownList ID="ddlcity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlcity_SelectedIndexChanged" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server" RenderMode="Inline"><ContentTemplate>
        <asp:DropDownList ID="ddlqu" runat="server" />
    </ContentTemplate></asp:UpdatePanel></td></tr>
<tr><td>收货人</td><td><asp:TextBox ID="txtconsignee" runat="server" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtemail" runat="server" /></td></tr>
<tr><td>详细地址</td><td><asp:TextBox ID="txtadress" runat="server" Width="300" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="zipcode" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txttel" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="txtmobile" runat="server" /></td></tr>
</table>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<h4>配送方式</h4>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th></th><th>配送方式</th><th>运费</th><th>说明</th></tr>
<asp:Repeater ID="Repeater2" runat="server">
<ItemTemplate>
<tr><td><asp:RadioButton ID="RdoShip" runat="server" GroupName="ship" AutoPostBack="true" OnCheckedChanged="RdoShipMode_CheckedChanged" />
    <asp:Label ID="lblShipMode" runat="server" Text='<%# Eval("ModeID") %>' style="display:none" /></td>
<td><%# Eval("Name") %></td><td><asp:Label ID="lblShipFeeDesc" runat="server" Text='<%# getShipFee(Eval("ModeID").ToString()) %>' /></td><td><%# Eval("Description") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:Repeater ID="Repeater3" runat="server">
<ItemTemplate>
<p><asp:RadioButton ID="RdoShip" runat="server" GroupName="zd" /> <asp:Label ID="labzdname" runat="server" />
<asp:Label ID="lblShipMode" runat="server" style="display:none" /> <asp:Label ID="lblShipFeeDesc" runat="server" /></p>
</ItemTemplate>
</asp:Repeater>
</ContentTemplate></asp:UpdatePanel>
<h4>付款方式</h4>
<p>网上支付</p>
<h4>备注与发票</h4>
<p><asp:CheckBox ID="cbRemark" runat="server" Text="订单备注" /></p>
<div id="remarkbox"><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<p><asp:CheckBox ID="cbinvoice" runat="server" Text="需要发票" /></p>
<div id="invoicebox"><asp:TextBox ID="txtinvoice" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<p><asp:Label ID="lblOrderMsg" runat="server" /></p>
<p>订单总计：<asp:Label ID="lblOrderTatol" runat="server" /></p>
</ContentTemplate></asp:UpdatePanel>
<asp:ImageButton ID="btnCreateOrder" runat="server" AlternateText="提交订单" OnClick="btnCreateOrder_Click" />
<uc:foot ID="foot1" runat="server" />
</form>
</body>
</html>
