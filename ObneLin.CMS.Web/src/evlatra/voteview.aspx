<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="voteview.aspx.cs" Inherits="evlatra.voteview" %>
<%@ Register Assembly="DundasWebChart" Namespace="Dundas.Charting.WebControl" TagPrefix="dcwc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>投票结果</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<dcwc:Chart ID="Chart1" runat="server" />
</form>
</body>
</html>
