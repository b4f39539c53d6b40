<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="my_info.aspx.cs" Inherits="ObneLin.CMS.Web.sm.mycms.myInfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的资料</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../default.aspx">会员中心</a> | 我的资料 <asp:Label ID="laname" runat="server" /></p>
<asp:ScriptManager ID="ScriptManager2" runat="server" EnablePartialRendering="false" />
<table cellpadding="4">
<tr id="name1" runat="server" visible="false"><td>真实姓名</td><td><asp:TextBox ID="txtTrueName1" runat="server" /></td></tr>
<tr id="company" runat="server" visible="false"><td>公司名称</td><td><asp:TextBox ID="txtCompany" runat="server" /></td></tr>
<tr id="TrueName2" runat="server" visible="false"><td>真实姓名</td><td><asp:TextBox ID="txtTrueName2" runat="server" /></td></tr>
<tr id="name2" runat="server" visible="false"><td>联系人</td><td><asp:TextBox ID="txtContact" runat="server" /></td></tr>
<tr><td>地区</td><td>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server" RenderMode="Inline"><ContentTemplate>
        <asp:DropDownList ID="ddl1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl1_SelectedIndexChanged" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server" RenderMode="Inline"><ContentTemplate>
        <asp:DropDownList ID="ddl2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl2_SelectedIndexChanged" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server" RenderMode="Inline"><ContentTemplate>
        <asp:DropDownList ID="ddl3" runat="server" />
    </ContentTemplate></asp:UpdatePanel></td></tr>
<tr><td>街道地址</td><td><asp:TextBox ID="txtstreet" runat="server" Width="300" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="txtMobile" runat="server" /></td></tr>
<tr><td>传真</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="email" runat="server" />
    <asp:RegularExpressionValidator ID="emailRegexVal" runat="server" ControlToValidate="email" ErrorMessage="Email格式不正确" Display="Dynamic"
        ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="txtQQ" runat="server" /></td></tr>
<tr id="TrScope" runat="server" visible="false"><td>经营范围</td><td><asp:TextBox ID="txtScope" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr id="TrComIntr" runat="server" visible="false"><td>公司简介</td><td><asp:TextBox ID="txtComIntr" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
