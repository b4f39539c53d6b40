<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Vote.ascx.cs" Inherits="evlatra.vote" %>
<script type="text/javascript">
function openwin() { window.open('<%= ResolveUrl("~/evlatra/voteview.aspx") %>', 'voteview', 'width=600,height=450'); return false; }
</script>
<div class="vote">
<p><asp:Label ID="Labtitle" runat="server" /></p>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="投票" OnClick="ImageButton1_Click" />
<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="查看结果" /></p>
</div>
