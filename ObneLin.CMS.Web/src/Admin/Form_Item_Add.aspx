<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Form_Item_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Form_Item_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加表单字段</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="Index.aspx">管理首页</a> | <asp:HyperLink ID="HlkManage" runat="server" NavigateUrl="FormList.aspx" Text="自定义表单" /> |
<asp:HyperLink ID="HlkBack" runat="server" NavigateUrl="javascript:history.back()" Text="返回" /></p>
<h3><asp:Literal ID="LtrCaption" runat="server" Text="添加表单字段" /> <asp:Label ID="LblFormName" runat="server" /></h3>
<table cellpadding="4">
<tr><td>字段名称</td><td><asp:TextBox ID="txtItemName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtItemName" ErrorMessage="请输入字段名称" /></td></tr>
<tr><td>字段名</td><td><asp:TextBox ID="txtFieldName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFieldName" ErrorMessage="请输入字段名" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFieldName" ValidationExpression="^[A-Za-z][A-Za-z0-9_]*$" ErrorMessage="字段名只能由字母、数字和下划线组成，并以字母开头" /></td></tr>
<tr><td>序号</td><td><asp:DropDownList ID="ddlorderid" runat="server" /></td></tr>
<tr><td>是否启用</td><td><asp:RadioButton ID="RadOpenYes" runat="server" GroupName="open" Text="是" Checked="true" />
<asp:RadioButton ID="RadOpenNo" runat="server" GroupName="open" Text="否" /></td></tr>
<tr><td>是否必填</td><td><asp:RadioButtonList ID="rblisnotnull" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Text="否" Selected="True" />
<asp:ListItem Value="1" Text="是" />
</asp:RadioButtonList></td></tr>
<tr><td>字段类型</td><td><asp:DropDownList ID="ddlItemType" runat="server" /></td></tr>
<tr><td>最大长度</td><td><asp:TextBox ID="TxtMaxSize" runat="server" Text="50" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="TxtMaxSize" Type="Integer" MinimumValue="1" MaximumValue="4000" ErrorMessage="最大长度应在1到4000之间" /></td></tr>
<tr><td>默认值</td><td><asp:TextBox ID="TxtDefault" runat="server" /></td></tr>
<tr><td>选项(每行一项)</td><td><asp:TextBox ID="TxtSelectItem" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></td></tr>
<tr><td>提示</td><td><asp:TextBox ID="txtPrompt" runat="server" /></td></tr>
</table>
<asp:HiddenField ID="HidItemID" runat="server" /><asp:HiddenField ID="HidFormID" runat="server" />
<p><asp:Button ID="BtnOK" runat="server" Text="保存" OnClick="BtnOK_Click" /></p>
</form>
</body>
</html>
