<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="goods.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.goods" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品管理</title></head>
<body>
<form id="form1" runat="server">
<table id="Table1" runat="server"><tr><td>
<table id="panelNav" runat="server"><tr><td><a href="../Index.aspx">管理首页</a> |
    <asp:HyperLink ID="btnNa11" runat="server" NavigateUrl="goods_add.aspx" Text="添加商品" /> |
    <asp:Label ID="lblNav2" runat="server" Text="商品管理" /></td></tr></table>
<table id="panelSearch" runat="server"><tr><td>
    <asp:DropDownList ID="drpSearchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSearchType_SelectedIndexChanged">
        <asp:ListItem Value="0" Text="全部商品" />
        <asp:ListItem Value="1" Text="已审核已上架" />
        <asp:ListItem Value="2" Text="未审核未上架" />
        <asp:ListItem Value="3" Text="已审核未上架" />
        <asp:ListItem Value="6" Text="库存不足3件" />
        <asp:ListItem Value="8" Text="缺货" />
        <asp:ListItem Value="9" Text="置顶" />
        <asp:ListItem Value="10" Text="热卖" />
        <asp:ListItem Value="11" Text="推荐" />
        <asp:ListItem Value="12" Text="新品" />
        <asp:ListItem Value="13" Text="特价" />
        <asp:ListItem Value="14" Text="普通商品" />
        <asp:ListItem Value="15" Text="积分" />
    </asp:DropDownList>
    分类 <LORVONIX:ddlClass ID="ddlGoodType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGoodType_SelectedIndexChanged" />
    <asp:DropDownList ID="drpField" runat="server">
        <asp:ListItem Value="ProductName" Text="商品名称" />
        <asp:ListItem Value="Keywords" Text="关键字" />
        <asp:ListItem Value="ProductIntro" Text="商品简介" />
        <asp:ListItem Value="loginName" Text="用户名" />
    </asp:DropDownList>
    <asp:TextBox ID="txtKeywords" runat="server" />
    <asp:DropDownList ID="Dropcheck" runat="server">
        <asp:ListItem Value="" Text="审核状态" />
        <asp:ListItem Value="0" Text="未审核" />
        <asp:ListItem Value="1" Text="已审核" />
    </asp:DropDownList>
    <asp:Button ID="btnSearchConfirm" runat="server" Text="查询" OnClick="btnSearchConfirm_Click" />
    <asp:HiddenField ID="hidProductType" runat="server" />
    <asp:HiddenField ID="hidSortTpyeId" runat="server" />
    <asp:HiddenField ID="hidProductListDataBindType" runat="server" />
</td></tr></table>
</td></tr></table>
<asp:MultiView ID="multiview" runat="server" ActiveViewIndex="0">
<asp:View ID="viewHome" runat="server">
<asp:GridView ID="gridProductList" runat="server" AutoGenerateColumns="false" CellPadding="4">
<Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate>
        <asp:CheckBox ID="chkSelect" runat="server" />
        <asp:TextBox ID="txtgoodsid" runat="server" Text='<%# Eval("GoodsId") %>' style="display:none" />
    </ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="GoodsId" HeaderText="ID" />
    <asp:TemplateField HeaderText="商品名称"><ItemTemplate>
        <a href='goods_add.aspx?goodsid=<%# Eval("GoodsId") %>'><%# Eval("GoodsName") %></a>
    </ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="pym" HeaderText="拼音码" />
    <asp:BoundField DataField="ClassId" HeaderText="分类" />
    <asp:BoundField DataField="NormalPrice" HeaderText="市场价" />
    <asp:BoundField DataField="VipPrice" HeaderText="会员价" />
    <asp:BoundField DataField="GoodsNumber" HeaderText="库存" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate>
        <%# GetIsBook(Eval("Book").ToString()) %> <%# GetIsTop(Eval("IsTop").ToString()) %> <%# GetIsBest(Eval("IsBest").ToString()) %>
        <%# GetIsNew(Eval("IsNew").ToString()) %> <%# GetIsHot(Eval("IsHot").ToString()) %> <%# GetIsScore(Eval("IsScore").ToString()) %>
        <%# Eval("IsCheck").ToString() == "1" ? "审" : "" %>
    </ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <a href='goods_add.aspx?goodsid=<%# Eval("GoodsId") %>'>修改</a>
        <a href='goods_ext_add.aspx?goodsid=<%# Eval("GoodsId") %>'>属性</a>
        <a href='../../sm/mycms/OrderCart.aspx?Goodsid=<%# Eval("GoodsId") %>'>代客下单</a>
    </ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<div id="panelOfUndeleted" runat="server">
    <asp:Button ID="btnStartSale" runat="server" Text="上架" OnClick="btnStartSale_Click" />
    <asp:Button ID="btnStopSale" runat="server" Text="下架" OnClick="btnStopSale_Click" />
    <asp:Button ID="btnSetOnTop" runat="server" Text="置顶" OnClick="btnSetOnTop_Click" />
    <asp:Button ID="btnCancelOnTop" runat="server" Text="取消置顶" OnClick="btnCancelOnTop_Click" />
    <asp:Button ID="btnAudit" runat="server" Text="审核通过" OnClick="btnAudit_Click" />
    <asp:Button ID="rbtnAudit" runat="server" Text="审核不通过" OnClick="rbtnAudit_Click" />
    <asp:Button ID="btnSetBest" runat="server" Text="推荐" OnClick="btnSetBest_Click" />
    <asp:Button ID="btnCancelBest" runat="server" Text="取消推荐" OnClick="btnCancelBest_Click" />
    <asp:Button ID="BtnSetHot" runat="server" Text="热卖" OnClick="BtnSetHot_Click" />
    <asp:Button ID="btnCancelHot" runat="server" Text="取消热卖" OnClick="btnCancelHot_Click" />
    <asp:Button ID="btnSetisnewt" runat="server" Text="新品" OnClick="btnSetisnewt_Click" />
    <asp:Button ID="btnCancelisnew" runat="server" Text="取消新品" OnClick="btnCancelisnew_Click" />
    <asp:Button ID="BtnScore" runat="server" Text="积分商品" OnClick="BtnScore_Click" />
    <asp:Button ID="BtnClScore" runat="server" Text="取消积分" OnClick="BtnClScore_Click" />
    <asp:Button ID="btnMoveToRecycleConfirm" runat="server" Text="移到回收站" Visible="false" />
</div>
<div id="panelOfRecycle" runat="server">
    <asp:Button ID="btnDeleteConfim" runat="server" Text="删除" OnClick="btnDeleteConfim_Click" OnClientClick="return confirm('确定删除选中的商品?');" />
    <asp:Button ID="btnDeleteAllFromRecycle" runat="server" Text="清空回收站" Visible="false" />
    <asp:Button ID="btnRestore" runat="server" Text="还原" Visible="false" />
    <asp:Button ID="btnRestoreAll" runat="server" Text="全部还原" Visible="false" />
</div>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
