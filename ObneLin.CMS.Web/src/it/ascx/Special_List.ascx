<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h2>专题列表</h2>
<ul><LORVONIX:FreeSql ID="FreeSql1" runat="server" Sql="select * from t_special order by orderid, specialid desc">
<ItemTemplate><li><a href='ArticleSpecial.aspx?specialid=<%# Eval("specialid") %>'><%# Eval("specialname") %></a></li></ItemTemplate>
</LORVONIX:FreeSql></ul>
<uc1:foot ID="foot1" runat="server" />
