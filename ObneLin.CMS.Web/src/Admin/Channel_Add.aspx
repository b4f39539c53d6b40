<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Channel_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Channel_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>频道设置</title></head>
<body>
<form id="form2" runat="server">
<p><a href="Index.aspx">返回管理首页</a> | <a href="Channel_List.aspx">频道管理</a></p>
<h3>频道设置</h3>
<p>频道名称 <asp:TextBox ID="txtChannelName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtChannelName" ErrorMessage="请输入频道名称" Display="Dynamic" /></p>
<p>频道目录 <asp:TextBox ID="txtChannelDir" runat="server" /></p>
<p><asp:CheckBox ID="ckBindDomain" runat="server" Text="绑定域名" /> 域名 <asp:TextBox ID="txtDomainName" runat="server" /> 路径 <asp:TextBox ID="txtDomainPath" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
