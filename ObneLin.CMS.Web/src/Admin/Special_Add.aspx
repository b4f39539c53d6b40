<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Special_Add.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Special_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>专题设置</title></head>
<body>
<form id="form2" runat="server" enctype="multipart/form-data">
<p><a href="Index.aspx">返回管理首页</a> | <a href="SpecialList.aspx">专题管理</a></p>
<h3>专题设置</h3>
<p>专题名称 <asp:TextBox ID="txtSpecialName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSpecialName" ErrorMessage="请输入专题名称" Display="Dynamic" /></p>
<p>专题目录 <asp:TextBox ID="txtSpecialDir" runat="server" /></p>
<p>专题模板 <asp:TextBox ID="txtSpecialTemplate" runat="server" Columns="40" /></p>
<asp:TextBox ID="txtSpecialPageNames" runat="server" Visible="false" />
<p>图片 <asp:Image ID="Image1" runat="server" Width="140" /><br />
<input type="file" name="file1" /> <asp:Button ID="btUpoad" runat="server" Text="上传" OnClick="btUpoad_Click" CausesValidation="false" />
<asp:Button ID="btDel" runat="server" Text="删除图片" Visible="false" /> <asp:Label ID="labmsg" runat="server" /><br />
路径 <asp:TextBox ID="LogoUrl" runat="server" ReadOnly="true" /> 文件 <asp:TextBox ID="LogoPicName" runat="server" ReadOnly="true" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Label ID="labinfo" runat="server" /></p>
</form>
</body>
</html>
