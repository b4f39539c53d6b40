<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="comment.ascx.cs" Inherits="ObneLin.CMS.Web.sm.ascx.comment" %>
<h3>发表评论</h3>
<textarea id="commentcontent" rows="5" cols="60"></textarea><br />
<input type="button" value="发表评论" onclick="addComment()" />
<script type="text/javascript">
function addComment() {
    var x = new XMLHttpRequest();
    x.open("POST", "<%= ResolveUrl("~/Component/comment.ashx") %>", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        alert(x.responseText);
        document.getElementById("commentcontent").value = "";
        if (window.getPage) getPage(1);
    };
    x.send("act=addcomment&id=<%= HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request.QueryString["id"] ?? "")) %>&content=" + encodeURIComponent(document.getElementById("commentcontent").value));
}
</script>
