<%@ Control Language="C#" AutoEventWireup="true" %>
<%@ Register Src="head.ascx" TagName="head" TagPrefix="uc1" %>
<%@ Register Src="foot.ascx" TagName="foot" TagPrefix="uc1" %>
<uc1:head ID="head1" runat="server" />
<h2>专题</h2>
<LORVONIX:FreeSql ID="FreeSql1" runat="server" Sql="select * from t_special order by orderid, specialid desc">
<ItemTemplate><div class="special"><a href='ArticleSpecial.aspx?specialid=<%# Eval("specialid") %>'><%# Eval("picurl").ToString() == "" ? "" : "<img src='" + Eval("picurl") + "' width='140' alt='' /><br />" %><%# Eval("specialname") %></a>
<p><%# Eval("readme") %></p></div></ItemTemplate>
</LORVONIX:FreeSql>
<uc1:foot ID="foot1" runat="server" />
