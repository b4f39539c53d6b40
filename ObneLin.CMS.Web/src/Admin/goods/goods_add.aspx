<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="goods_add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.goods_add" %>
<%@ Register Src="../../caltavia/Controls/GoodsLog.ascx" TagPrefix="uc" TagName="GoodsLog" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品信息</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table id="panelNav" runat="server"><tr><td><a href="../Index.aspx">管理首页</a> |
    <asp:HyperLink ID="btnNav1" runat="server" NavigateUrl="goods.aspx" Text="商品管理" /> |
    <asp:Label ID="lblNav2" runat="server" Text="商品信息" /></td></tr></table>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<table id="Table1" runat="server"><tr><td><b>商品基本信息</b></td></tr></table>
<table cellpadding="4">
<tr><td><asp:Label ID="Label8" runat="server" Text="商品分类" /></td><td>
    <LORVONIX:ddlClass ID="ddlgoodsclass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlgoodsclass_SelectedIndexChanged" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="ddlgoodsclass" InitialValue="0" ErrorMessage="请选择商品分类" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="商品名称" /></td><td>
    <asp:TextBox ID="txtGoodsName" runat="server" Width="300" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtGoodsName" ErrorMessage="请输入商品名称" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="品牌" /></td><td><LORVONIX:CustomDropDownList ID="ddlbrand" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label13" runat="server" Text="产地" /></td><td>
    <asp:TextBox ID="txtPlace" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPlace" ErrorMessage="请输入产地" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label14" runat="server" Text="规格" /></td><td><asp:TextBox ID="txtFormat" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label18" runat="server" Text="重量(克)" /></td><td>
    <asp:TextBox ID="txtWeight" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtWeight" ErrorMessage="请输入重量" Text="*" />
    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtWeight" Operator="DataTypeCheck" Type="Integer" ErrorMessage="重量须为整数" Text="*" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtKeywords" runat="server" /></td></tr>
<tr><td>库存</td><td>
    <asp:TextBox ID="txtGoods_number" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtGoods_number" ErrorMessage="请输入库存" Text="*" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtGoods_number" ValidationExpression="\d+" ErrorMessage="库存须为数字" Text="*" /></td></tr>
<tr><td>推荐</td><td>
    <asp:CheckBox ID="chkIsTop" runat="server" Text="置顶" /> <asp:CheckBox ID="chkIsHot" runat="server" Text="热卖" />
    <asp:CheckBox ID="chkIsNew" runat="server" Text="新品" /> <asp:CheckBox ID="chkIsBest" runat="server" Text="推荐" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="sort" runat="server" Width="60" />
    星级 <asp:DropDownList ID="ddlStars" runat="server">
        <asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" />
    </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="商品图片" /></td><td>
    <asp:Image ID="Image1" runat="server" Width="140" /><br />
    <input type="file" name="file1" />
    <asp:Button ID="btUpoad" runat="server" Text="上传" OnClick="btUpoad_Click" CausesValidation="false" />
    <asp:Button ID="btDel" runat="server" Text="删除图片" OnClick="btDel_Click" CausesValidation="false" />
    <asp:Label ID="labmsg" runat="server" /><br />
    <asp:TextBox ID="LogoUrl" runat="server" /> <asp:TextBox ID="LogoPicName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label15" runat="server" Text="商品简介" /></td><td><asp:TextBox ID="content5" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="市场价" /></td><td>
    <asp:TextBox ID="TextNormal" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextNormal" ErrorMessage="请输入市场价" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label19" runat="server" Text="会员价" /></td><td>
    <asp:TextBox ID="txtVip" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtVip" ErrorMessage="请输入会员价" Text="*" /></td></tr>
<tr><td>特价</td><td><asp:CheckBox ID="cbspecial" runat="server" Text="特价商品" /> 特价 <asp:TextBox ID="txtts" runat="server" Width="80" />
    开始 <asp:TextBox ID="txtSBegin" runat="server" Width="140" /> 结束 <asp:TextBox ID="txtSEnd" runat="server" Width="140" /></td></tr>
<tr><td>上架</td><td><asp:DropDownList ID="ddlbook" runat="server">
        <asp:ListItem Value="1" Text="上架" /><asp:ListItem Value="0" Text="下架" />
    </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="结算方式" /></td><td><asp:DropDownList ID="ddlmoney" runat="server">
        <asp:ListItem Value="0" Text="金额" /><asp:ListItem Value="1" Text="百分比" />
    </asp:DropDownList>
    <asp:Label ID="Label10" runat="server" Text="结算值" /> <asp:TextBox ID="txtclear" runat="server" Width="80" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtclear" ErrorMessage="请输入结算值" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="审核" /></td><td><asp:DropDownList ID="ddlischeck" runat="server">
        <asp:ListItem Value="1" Text="已审核" /><asp:ListItem Value="0" Text="未审核" />
    </asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label11" runat="server" Text="运费" /></td><td>
    <asp:RadioButton ID="rbsale" runat="server" GroupName="assume" Text="卖家承担运费" Checked="true" />
    <asp:RadioButton ID="rbbuy" runat="server" GroupName="assume" Text="买家承担运费" /></td></tr>
</table>
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Label ID="lab" runat="server" />
<h4>商品日志</h4>
<uc:GoodsLog ID="GoodsLog1" runat="server" />
</form>
</body>
</html>
