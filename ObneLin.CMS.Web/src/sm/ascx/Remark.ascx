<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Remark.ascx.cs" Inherits="ObneLin.CMS.Web.sm.ascx.Remark" %>
<h3>网友评论</h3>
<div id="commentlist"></div>
<script type="text/javascript">
function getPage(page) {
    var x = new XMLHttpRequest();
    x.open("GET", "<%= ResolveUrl("~/sm/ascx/comment1.aspx") %>?id=<%= HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"] ?? "")) %>&page=" + page, true);
    x.onreadystatechange = function () { if (x.readyState == 4) document.getElementById("commentlist").innerHTML = x.responseText; };
    x.send(null);
}
getPage(1);
</script>
