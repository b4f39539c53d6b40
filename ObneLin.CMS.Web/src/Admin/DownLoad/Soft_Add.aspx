<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Soft_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.DownLoad.Soft_Add" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>添加下载</title>
<script type="text/javascript">
// AppFileSelect.aspx hands the picked file (its path on the server, "\" written as "#") to pickFile
function selectFile() { window.open('AppFileSelect.aspx', 'AppFileSelect', 'width=640,height=480'); }
function pickFile(v) {
    var m = v.replace(/#/g, '/').match(/([^\/]+\/upload\/(?:.*\/)?)([^\/]+)$/);
    if (m) { document.getElementById('LogoUrl').value = m[1]; document.getElementById('LogoPicName').value = m[2]; }
}
</script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<p><a href="../Index.aspx">管理首页</a> | <a href="Soft.aspx">下载管理</a></p>
<h3>添加/修改下载</h3>
<table cellpadding="4">
<tr><td>软件名称</td><td><input type="text" id="txtsoftname" runat="server" size="40" /> 版本 <input type="text" id="txtsoftVer" runat="server" size="10" />
    <input type="checkbox" id="cbstate" runat="server" />已审核</td></tr>
<tr><td>分类</td><td><LORVONIX:ddlClass ID="ddlClassID" runat="server" /></td></tr>
<tr><td>专题</td><td><asp:DropDownList ID="ddlSpecial" runat="server" /></td></tr>
<tr><td>属性</td><td><asp:CheckBox ID="cbCommend" runat="server" Text="推荐" /> <asp:CheckBox ID="cbTop" runat="server" Text="置顶" />
    <asp:CheckBox ID="cbHead" runat="server" Text="头条" /> <asp:CheckBox ID="cbFlash" runat="server" Text="幻灯" />
    <input type="checkbox" id="Comment" runat="server" />允许评论</td></tr>
<tr><td>类型</td><td><asp:DropDownList ID="ddlsofttype" runat="server"><asp:ListItem Value="国产软件">国产软件</asp:ListItem><asp:ListItem Value="国外软件">国外软件</asp:ListItem><asp:ListItem Value="汉化补丁">汉化补丁</asp:ListItem></asp:DropDownList>
    语言 <asp:DropDownList ID="ddllang" runat="server"><asp:ListItem Value="简体中文">简体中文</asp:ListItem><asp:ListItem Value="繁体中文">繁体中文</asp:ListItem><asp:ListItem Value="英文">英文</asp:ListItem></asp:DropDownList>
    授权 <asp:DropDownList ID="ddlImpower" runat="server"><asp:ListItem Value="免费版">免费版</asp:ListItem><asp:ListItem Value="共享版">共享版</asp:ListItem><asp:ListItem Value="试用版">试用版</asp:ListItem><asp:ListItem Value="商业版">商业版</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>大小</td><td><input type="text" id="txtSize" runat="server" size="8" value="0" />
    <asp:RadioButtonList ID="ddldx" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="KB" Selected="True">KB</asp:ListItem><asp:ListItem Value="MB">MB</asp:ListItem><asp:ListItem Value="GB">GB</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>运行环境</td><td><input type="text" id="txtsystem" runat="server" size="40" value="Win/Linux" /></td></tr>
<tr><td>图片</td><td><asp:Image ID="Image1" runat="server" Width="140" /><br />
    <input type="file" name="file1" /> <asp:Button ID="btUpoad" runat="server" Text="上传图片" OnClick="btUpoad_Click" /></td></tr>
<tr><td>下载地址</td><td><asp:TextBox ID="LogoUrl" runat="server" Width="240" /><asp:TextBox ID="LogoPicName" runat="server" Width="200" />
    <input type="button" value="从上传目录选择" onclick="selectFile()" /><br />
    <input type="file" name="file2" /> <asp:Button ID="Button1" runat="server" Text="上传文件" OnClick="FileUpoad_Click" />
    <asp:Label ID="upresult" runat="server" /></td></tr>
<tr><td>关键字</td><td><input type="text" id="KeyWords" runat="server" size="40" /></td></tr>
<tr><td>作者</td><td><input type="text" id="author" runat="server" /> 授权信息 <input type="text" id="txtOrigin" runat="server" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="content5" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
<tr><td>杀毒</td><td><asp:CheckBox ID="cbAnti1" runat="server" Text="金山" /> <asp:CheckBox ID="cbAnti2" runat="server" Text="瑞星" />
    <asp:CheckBox ID="cbAnti3" runat="server" Text="江民" /> <asp:CheckBox ID="cbAnti4" runat="server" Text="卡巴斯基" />
    <asp:CheckBox ID="cbAnti5" runat="server" Text="诺顿" /> <asp:CheckBox ID="cbAnti6" runat="server" Text="McAfee" />
    <asp:CheckBox ID="cbAnti7" runat="server" Text="360" /></td></tr>
<tr><td>作者主页</td><td><input type="text" id="txtHomePage" runat="server" size="40" /> 解压密码 <input type="text" id="JYMM" runat="server" /></td></tr>
<tr><td>添加时间</td><td><input type="text" id="AddDate" runat="server" /></td></tr>
<tr><td>星级</td><td><asp:DropDownList ID="ddlstar" runat="server"><asp:ListItem Value="1">★</asp:ListItem><asp:ListItem Value="2">★★</asp:ListItem><asp:ListItem Value="3" Selected="True">★★★</asp:ListItem><asp:ListItem Value="4">★★★★</asp:ListItem><asp:ListItem Value="5">★★★★★</asp:ListItem></asp:DropDownList>
    价格 <input type="text" id="txtsoftprice" runat="server" size="6" value="0" /></td></tr>
<tr><td>点击</td><td>日 <input type="text" id="txtHitsByDay" runat="server" size="5" value="0" /> 周 <input type="text" id="txtHitsByWeek" runat="server" size="5" value="0" />
    月 <input type="text" id="txtHitsByMonth" runat="server" size="5" value="0" /> 总 <input type="text" id="txtHits" runat="server" size="5" value="0" />
    好评 <input type="text" id="txtgood" runat="server" size="5" value="0" /> 差评 <input type="text" id="txtbad" runat="server" size="5" value="0" /></td></tr>
<tr><td>模板</td><td><input type="text" id="TemplateID" runat="server" value="0" /> WAP <input type="text" id="WapTemplateID" runat="server" value="0" /></td></tr>
<tr><td>权限</td><td><asp:RadioButtonList ID="cblPermissions" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">所有人</asp:ListItem><asp:ListItem Value="1">会员</asp:ListItem></asp:RadioButtonList>
    点数 <input type="text" id="ReadPoint" runat="server" size="5" value="0" /></td></tr>
</table>
<asp:Button ID="Btnadd" runat="server" Text="保存" OnClick="Btnadd_Click" />
</form>
</body>
</html>
