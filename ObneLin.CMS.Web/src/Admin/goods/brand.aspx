<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="brand.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.brand" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>品牌管理</title>
<script type="text/javascript">
function moveItems(from, to) {
    var f = document.getElementById(from), t = document.getElementById(to);
    for (var i = f.options.length - 1; i >= 0; i--) {
        if (f.options[i].selected) { var o = f.options[i]; f.remove(i); o.selected = false; t.add(o); }
    }
}
function saveClasses(left, right, hidden) {
    var r = document.getElementById(right), ids = [];
    for (var i = 0; i < r.options.length; i++) { ids.push(r.options[i].value); r.options[i].selected = false; }
    document.getElementById(left).selectedIndex = -1;
    document.getElementById(hidden).value = ids.join('|');
    return true;
}
</script>
</head>
<body>
<form id="ljhForm" runat="server" enctype="multipart/form-data">
<table id="Table1" runat="server"><tr><td><a href="../Index.aspx">管理首页</a> | 品牌管理</td></tr></table>
<table id="panelSearch" runat="server"><tr><td>
    品牌名称 <asp:TextBox ID="txtGoodsName" runat="server" />
    <asp:Button ID="btnQuery" runat="server" Text="查询" OnClick="btnQuery_Click" />
    <asp:LinkButton ID="add" runat="server" Text="添加品牌" OnClick="btnAdd_Click" />
    <asp:HiddenField ID="hidProductType" runat="server" />
    <asp:HiddenField ID="hidSortTpyeId" runat="server" />
    <asp:HiddenField ID="hidProductListDataBindType" runat="server" />
</td></tr></table>
<asp:MultiView ID="multiview" runat="server" ActiveViewIndex="0">
<asp:View ID="viewHome" runat="server">
<asp:GridView ID="gridBrandList" runat="server" AutoGenerateColumns="false" CellPadding="4" OnRowCommand="gridBrandList_RowCommand">
<Columns>
    <asp:BoundField DataField="BrandId" HeaderText="ID" />
    <asp:BoundField DataField="BrandName" HeaderText="品牌名称" />
    <asp:TemplateField HeaderText="LOGO"><ItemTemplate><%# Eval("BrandLogo").ToString() == "" ? "" : "<img src=\"../../" + Eval("BrandLogo") + "\" alt=\"\" height=\"30\" />" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="SortOrder" HeaderText="排序" />
    <asp:TemplateField HeaderText="显示"><ItemTemplate><%# Eval("IsShow").ToString() == "1" ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="操作"><ItemTemplate>
        <asp:LinkButton ID="lkEdit" runat="server" CommandName="update1" CommandArgument='<%# Eval("BrandId") %>' Text="修改" />
        <asp:LinkButton ID="lkClass" runat="server" CommandName="ConClass" CommandArgument='<%# Eval("BrandId") %>' Text="所属分类" />
        <asp:LinkButton ID="lkDel" runat="server" CommandName="movetorecycle" CommandArgument='<%# Eval("BrandId") %>' Text="删除" OnClientClick="return confirm('确定要删除该品牌吗？')" />
    </ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
</asp:View>
<asp:View ID="viewInsert_Update" runat="server">
<table cellpadding="4">
<tr><td>品牌名称</td><td><asp:TextBox ID="brand_name" runat="server" /> <asp:TextBox ID="txtbrandid" runat="server" Text="0" style="display:none" /></td></tr>
<tr><td>品牌LOGO</td><td><asp:Image ID="Image1" runat="server" Height="40" /> <asp:TextBox ID="txtUrl" runat="server" /><br />
    <input type="file" name="file1" /> <asp:Button ID="btUpoad" runat="server" Text="上传" OnClick="btUpoad_Click" />
    <asp:Button ID="btDel" runat="server" Text="删除LOGO" OnClick="btDel_Click" Visible="false" /> <asp:Label ID="labmsg" runat="server" /></td></tr>
<tr><td>品牌描述</td><td><asp:TextBox ID="brand_desc" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="sort_order" runat="server" Text="0" Width="60" /></td></tr>
<tr><td>是否显示</td><td><asp:RadioButtonList ID="is_show" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="1" Text="是" Selected="True" /><asp:ListItem Value="0" Text="否" /></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="btnUP" runat="server" Text="保存" OnClick="btnUP_Click" />
</asp:View>
<asp:View ID="viewMsg" runat="server">
<h4><asp:Label ID="lblMsgTitle9" runat="server" /></h4>
<p><asp:Label ID="lblMsgContent9" runat="server" /></p>
</asp:View>
<asp:View ID="viewClass" runat="server">
<p>品牌 <asp:TextBox ID="txtBrand" runat="server" Width="60" /> 的所属分类</p>
<table><tr>
<td>全部分类<br /><asp:ListBox ID="listLeft" runat="server" SelectionMode="Multiple" Rows="10" Width="200" /></td>
<td><input type="button" value="添加 &gt;&gt;" onclick="moveItems('<%= listLeft.ClientID %>', '<%= listRight.ClientID %>')" /><br /><br />
    <input type="button" value="&lt;&lt; 移除" onclick="moveItems('<%= listRight.ClientID %>', '<%= listLeft.ClientID %>')" /></td>
<td>所属分类<br /><asp:ListBox ID="listRight" runat="server" SelectionMode="Multiple" Rows="10" Width="200" /></td>
</tr></table>
<asp:HiddenField ID="hfarticle" runat="server" />
<asp:Button ID="btnAdd" runat="server" Text="保存分类" OnClick="btnAddClass_Click"
    OnClientClick="return saveClasses('listLeft', 'listRight', 'hfarticle');" />
<asp:Label ID="lab" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
