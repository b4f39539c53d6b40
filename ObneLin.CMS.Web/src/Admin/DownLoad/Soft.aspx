<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Soft.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.DownLoad.Soft" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>下载管理</title></head>
<body>
<p><a href="../Index.aspx">管理首页</a> | <a href="Soft_Add.aspx">添加下载</a></p>
<h3>下载管理</h3>
<form id="form1" runat="server">
<input type="text" id="check_dt1" runat="server" visible="false" /><input type="text" id="check_dt2" runat="server" visible="false" />
<p><asp:LinkButton ID="LbtnAll" runat="server" Text="全部" OnClick="LbtnAll_Click" /> |
<asp:LinkButton ID="LbtnCommend" runat="server" Text="推荐" OnClick="LbtnCommend_Click" /> |
<asp:LinkButton ID="LbtnTop" runat="server" Text="置顶" OnClick="LbtnTop_Click" /> |
<asp:LinkButton ID="LbtnHead" runat="server" Text="头条" OnClick="LbtnHead_Click" /> |
<asp:LinkButton ID="LbtnFlash" runat="server" Text="幻灯" OnClick="LbtnFlash_Click" />
<asp:DropDownList ID="re_way" runat="server" Visible="false" /></p>
<table border="1" cellpadding="4" cellspacing="0">
<tr><th>选择</th><th>名称</th><th>版本</th><th>大小</th><th>图片</th><th>下载地址</th><th>推荐</th><th>置顶</th><th>头条</th><th>幻灯</th><th>更新时间</th><th>操作</th></tr>
<asp:Repeater ID="softlist" runat="server" OnItemCreated="softlist__ItemCreated" OnItemCommand="softlist_ItemCommand">
<ItemTemplate>
<tr><td><asp:CheckBox ID="chkSelect" runat="server" Text='<%# Eval("SoftID") %>' /></td>
<td class="name"><%# Eval("SoftName") %></td><td><%# Eval("SoftVerSion") %></td><td><%# Eval("Size") %></td>
<td><%# Eval("PicUrl").ToString() == "" ? "" : "<img src=\"../../" + Eval("PicUrl") + "\" width=\"60\" alt=\"\" />" %></td>
<td><a href='../../<%# Eval("DownUrls") %>'><%# Eval("DownUrls") %></a></td>
<td><%# Eval("Commend") %></td><td><%# Eval("IsTop") %></td><td><%# Eval("Head") %></td><td><%# Eval("Flash") %></td>
<td><%# Eval("ModifyDate") %></td>
<td><a href='Soft_Add.aspx?softid=<%# Eval("SoftID") %>'>修改</a>
<asp:LinkButton ID="lkDel" runat="server" CommandName="delete" CommandArgument='<%# Eval("SoftID") %>' Text="删除" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" />
<p>设置：<asp:Button ID="btnSetCommend" runat="server" Text="推荐" OnClick="btnSetCommend_Click" />
<asp:Button ID="btnSetTop" runat="server" Text="置顶" OnClick="btnSetTop_Click" />
<asp:Button ID="btnSetHead" runat="server" Text="头条" OnClick="btnSetHead_Click" />
<asp:Button ID="btnSetFlash" runat="server" Text="幻灯" OnClick="btnSetFlash_Click" />
<asp:Button ID="Button5" runat="server" Text="" Visible="false" /></p>
<p>取消：<asp:Button ID="btnCanCommend" runat="server" Text="推荐" OnClick="btnCanCommend_Click" />
<asp:Button ID="btnCanTop" runat="server" Text="置顶" OnClick="btnCanTop_Click" />
<asp:Button ID="btnCanHead" runat="server" Text="头条" OnClick="btnCanHead_Click" />
<asp:Button ID="btnCanFlash" runat="server" Text="幻灯" OnClick="btnCanFlash_Click" />
<asp:Button ID="Button6" runat="server" Text="" Visible="false" /></p>
</form>
<form method="get" action="Soft.aspx">
<p>搜索：关键字 <input type="text" name="keyword" /> <select name="stype"><option value="0">软件名称</option></select>
日期 <input type="text" name="BgTime" size="10" /> 至 <input type="text" name="EdTime" size="10" /> (yyyy-MM-dd)
<input type="submit" value="搜索" /></p>
</form>
</body>
</html>
