<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShipModeAdd.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.goods.ship.ShipModeAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>配送方式</title>
<script type="text/javascript">
// the page's own startup script calls CreaterNew, $(document).ready and tb_init
function $(x) { return { ready: function (f) { f(); } }; }
function tb_init() { }
var areaIndex = 0;
function esc(s) { return String(s).replace(/&/g, '&amp;').replace(/"/g, '&quot;').replace(/</g, '&lt;'); }
function CreaterNew(id, startText, startIds, endText, endIds, price, addPrice) {
    if (startIds == '默认城市') return; // the default row is the checkbox and the prices above
    var n = areaIndex; areaIndex += 2;
    var tr = document.createElement('tr');
    tr.innerHTML = '<td>名称 <input name="TextName_' + n + '" value="' + esc(startText) + '" /> 编码 <input name="ValueName_' + n + '" value="' + esc(startIds) + '" /></td>'
        + '<td>名称 <input name="TextName_' + (n + 1) + '" value="' + esc(endText) + '" /> 编码 <input name="ValueName_' + (n + 1) + '" value="' + esc(endIds) + '" /></td>'
        + '<td><input name="AreaPrice_' + (n + 1) + '" value="' + esc(price) + '" size="6" /></td>'
        + '<td><input name="AreaAddPrice_' + (n + 1) + '" value="' + esc(addPrice) + '" size="6" /></td>'
        + '<td><input type="button" value="删除" onclick="var r=this.parentNode.parentNode;r.parentNode.removeChild(r);" /></td>';
    document.getElementById(id).appendChild(tr);
}
function showType() {
    var byArea = document.getElementById('rbltype_1').checked;
    document.getElementById('tr1').style.display = byArea ? '' : 'none';
    document.getElementById('tr2').style.display = byArea ? 'none' : '';
    document.getElementById('tb1').style.display = byArea ? '' : 'none';
}
</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="../../Index.aspx">管理首页</a> | <a href="ShipModeList.aspx">配送方式</a></p>
<table cellpadding="4">
<tr><td>名称</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>货到付款</td><td><asp:RadioButtonList ID="rblgateway" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="0" Text="不支持" Selected="True" /><asp:ListItem Value="1" Text="支持" /></asp:RadioButtonList></td></tr>
<tr><td>首重重量</td><td><asp:DropDownList ID="ddlweight" runat="server">
    <asp:ListItem Value="500" Text="500克" /><asp:ListItem Value="1000" Text="1公斤" Selected="True" /><asp:ListItem Value="1200" Text="1.2公斤" />
    <asp:ListItem Value="2000" Text="2公斤" /><asp:ListItem Value="5000" Text="5公斤" /><asp:ListItem Value="10000" Text="10公斤" />
    </asp:DropDownList>
    续重单位 <asp:DropDownList ID="ddladdweight" runat="server">
    <asp:ListItem Value="500" Text="500克" /><asp:ListItem Value="1000" Text="1公斤" Selected="True" /><asp:ListItem Value="1200" Text="1.2公斤" />
    <asp:ListItem Value="2000" Text="2公斤" /><asp:ListItem Value="5000" Text="5公斤" /><asp:ListItem Value="10000" Text="10公斤" />
    </asp:DropDownList></td></tr>
<tr><td>保价</td><td><asp:CheckBox ID="isprotect" runat="server" Text="支持保价" onclick="document.getElementById('ifprotect').style.display=this.checked?'':'none';" /></td></tr>
<tr id="ifprotect" style="display:none"><td>保价费率(%)</td><td><asp:TextBox ID="txtprotect_rate" runat="server" Width="60" />
    最低保价费 <asp:TextBox ID="txtminprice" runat="server" Width="60" /> 最高保价费 <asp:TextBox ID="txtmaxprice" runat="server" Width="60" /></td></tr>
<tr><td>计费方式</td><td><asp:RadioButtonList ID="rbltype" runat="server" RepeatDirection="Horizontal" onclick="showType();">
    <asp:ListItem Value="0" Text="全国统一运费" Selected="True" /><asp:ListItem Value="1" Text="按地区设置运费" /></asp:RadioButtonList></td></tr>
<tr><td>首重价格</td><td><asp:TextBox ID="txtprice" runat="server" Width="60" /> 续重价格 <asp:TextBox ID="txtaddprice" runat="server" Width="60" /></td></tr>
<tr id="tr2"><td></td><td>全国各地区均按以上价格计算运费</td></tr>
<tr id="tr1" style="display:none"><td></td><td><asp:CheckBox ID="cbdisabled" runat="server" Text="其他地区按以上价格计算(默认运费)" />
    <input type="button" value="添加地区" onclick="CreaterNew('SelctCity','','','','','','');" /></td></tr>
</table>
<table id="tb1" border="1" cellpadding="4" cellspacing="0" style="display:none">
<thead><tr><th>起始地区</th><th>到达地区(城市编码，逗号分隔)</th><th>首重价格</th><th>续重价格</th><th></th></tr></thead>
<tbody id="SelctCity"></tbody>
</table>
<p>排序 <asp:TextBox ID="txtlevel" runat="server" Width="60" />
    状态 <asp:RadioButtonList ID="rblstatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1" Text="启用" Selected="True" /><asp:ListItem Value="0" Text="停用" /></asp:RadioButtonList></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Label ID="lbresult" runat="server" />
</form>
</body>
</html>
