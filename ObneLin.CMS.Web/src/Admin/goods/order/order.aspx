<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="order.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.order.order" %>
<%@ Register Src="../../../caltavia/Controls/OrderLog.ascx" TagPrefix="uc" TagName="OrderLog" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>代客下单</title>
<script type="text/javascript">
function invoice() {
    var cb = document.getElementById('cbinvoice');
    document.getElementById('invoicebox').style.display = cb.checked ? '' : 'none';
}
window.onload = invoice;
</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="../../Index.aspx">管理首页</a> | 代客下单</p>
<asp:HiddenField ID="hfems" runat="server" />
<asp:HiddenField ID="hfeyb" runat="server" />
<asp:HiddenField ID="hfself" runat="server" />
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<h4>购物车</h4>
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
<h4>订购人</h4>
<p>姓名 <asp:TextBox ID="txtyname" runat="server" /> 手机 <asp:TextBox ID="txtymobile" runat="server" /> 地址 <asp:TextBox ID="txtyaddress" runat="server" Width="300" /></p>
<h4>收货人</h4>
<table cellpadding="4">
<tr><td>收货人</td><td><asp:TextBox ID="txtconsignee" runat="server" /></td></tr>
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
<tr><td>详细地址</td><td><asp:TextBox ID="txtadress" runat="server" Width="300" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="zipcode" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txttel" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="txtmobile" runat="server" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtemail" runat="server" /></td></tr>
</table>
<h4>配送方式</h4>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th></th><th>配送方式</th><th>运费</th><th>说明</th></tr>
<asp:Repeater ID="Repeater2" runat="server">
<ItemTemplate>
<tr><td><asp:RadioButton ID="RdoShip" runat="server" GroupName="ship" AutoPostBack="true" OnCheckedChanged="RdoShipMode_CheckedChanged" />
    <asp:Label ID="lblShipMode" runat="server" Text='<%# Eval("ModeID") %>' style="display:none" /></td>
<td><%# Eval("Name") %></td><td><%# getShipFee(Eval("ModeID").ToString()) %></td><td><%# Eval("Description") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
</ContentTemplate></asp:UpdatePanel>
<h4>付款方式</h4>
<p>线下支付</p>
<h4>备注与发票</h4>
<p>备注 <asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></p>
<p><asp:CheckBox ID="cbinvoice" runat="server" Text="需要发票" /></p>
<div id="invoicebox" style="display:none"><asp:TextBox ID="txtinvoice" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<p><asp:Label ID="lblOrderMsg" runat="server" /></p>
<p>订单总计：<asp:Label ID="lblOrderTatol" runat="server" /></p>
</ContentTemplate></asp:UpdatePanel>
<asp:ImageButton ID="btnCreateOrder" runat="server" AlternateText="提交订单" OnClick="btnCreateOrder_Click" />
<h4>订单日志</h4>
<uc:OrderLog ID="OrderLog1" runat="server" />
</form>
</body>
</html>
