<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="ObneLin.CMS.Web.sm._default" %>
<%@ Register Src="../Sites/sm/ascx/flash.ascx" TagPrefix="uc" TagName="flash" %>
<%@ Register Src="../evlatra/Vote.ascx" TagPrefix="uc" TagName="vote" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员中心</title></head>
<body>
<form id="form1" runat="server">
<h3>会员中心</h3>
<% if (user != null && user.UserName != null) { %>
<p>欢迎您，<%= Server.HtmlEncode(user.TrueName) %>（<%= Server.HtmlEncode(user.UserName) %>）！ 积分 <%= user.Points %> | <a href="logout.aspx">退出</a></p>
<p><a href="mycms/my_info.aspx">我的资料</a> | <a href="mycms/mypassword1.aspx">修改密码</a> | <a href="mycms/OrderCart.aspx">购物车</a> | <a href="mycms/my.aspx">我的订单</a></p>
<% } else { %>
<p><a href="login.aspx">会员登录</a></p>
<% } %>
<h4>图片新闻</h4>
<uc:flash ID="flash1" runat="server" Width="240" Height="180" />
<h4>网站调查</h4>
<uc:vote ID="Myvote1" runat="server" />
</form>
</body>
</html>
