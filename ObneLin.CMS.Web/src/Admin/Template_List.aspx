<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Template_List.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.Template_List" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>模板管理</title>
<script type="text/javascript">function $(s) { var e = document.querySelector(s); return { show: function () { e.style.display = ""; }, html: function (h) { e.innerHTML = h; } }; }</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="Index.aspx">返回管理首页</a></p>
<h3>模板管理</h3>
<div id="tips" style="display:none"><span id="tipsMsg"></span></div>
<p>当前位置: <%= currPath %></p>
<p>文件夹 <%= folderNum %> 个, 文件 <%= fileNum %> 个</p>
<table border="1" cellpadding="4">
<tr><th>名称</th><th>类型</th><th>大小</th><th>修改时间</th><th>操作</th></tr>
<%= backHtml %>
<asp:Repeater ID="rptList" runat="server" OnItemDataBound="rptList_ItemDataBound">
<ItemTemplate><tr>
<td><%# Eval("FormatSize").ToString() == "" ? "<a href=\"Template_List.aspx?path=" + Server.UrlEncode(Eval("FullName").ToString()) + "\">" + Server.HtmlEncode(Eval("Name").ToString()) + "</a>" : Server.HtmlEncode(Eval("Name").ToString()) %></td>
<td><%# Eval("FormatSize").ToString() == "" ? "文件夹" : Eval("Ext") %></td>
<td><%# Eval("FormatSize") %></td>
<td><%# Eval("FormatModifyDate") %></td>
<td><asp:LinkButton ID="lkedit" runat="server" /></td>
</tr></ItemTemplate>
</asp:Repeater>
</table>
<p><a href="Template_Edit.aspx?objfolder=<%= Server.UrlEncode(folderPath.TrimEnd(System.IO.Path.DirectorySeparatorChar)) %>">新建模板</a></p>
<%= builder %>
</form>
</body>
</html>
