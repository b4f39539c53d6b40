<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ServerProbe.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.SystemInfo.ServerProbe" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>服务器信息</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="../Index.aspx">返回管理首页</a></p>
<h3>服务器信息</h3>
<table border="1" cellpadding="4">
<tr><td>服务器名</td><td><asp:Label ID="servername" runat="server" /></td></tr>
<tr><td>操作系统</td><td><asp:Label ID="serverms" runat="server" /></td></tr>
<tr><td>服务器IP</td><td><asp:Label ID="serverip" runat="server" /></td></tr>
<tr><td>服务器域名</td><td><asp:Label ID="server_name" runat="server" /></td></tr>
<tr><td>服务器软件</td><td><asp:Label ID="serversoft" runat="server" /></td></tr>
<tr><td>运行时版本</td><td><asp:Label ID="servernet" runat="server" /></td></tr>
<tr><td>HTTPS</td><td><asp:Label ID="serverhttps" runat="server" /></td></tr>
<tr><td>端口</td><td><asp:Label ID="serverport" runat="server" /></td></tr>
<tr><td>脚本超时(秒)</td><td><asp:Label ID="serverout" runat="server" /></td></tr>
<tr><td>服务器时间</td><td><asp:Label ID="servertime" runat="server" /></td></tr>
<tr><td>时区</td><td><asp:Label ID="serverarea" runat="server" /></td></tr>
<tr><td>缓存项数</td><td><asp:Label ID="LB_Cache" runat="server" /></td></tr>
<tr><td>进程占用内存</td><td><asp:Label ID="aspnetn" runat="server" /></td></tr>
<tr><td>进程CPU时间</td><td><asp:Label ID="aspnetcpu" runat="server" /></td></tr>
<tr><td>系统已运行(小时)</td><td><asp:Label ID="serverstart" runat="server" /></td></tr>
<tr><td>进程启动时间</td><td><asp:Label ID="prstart" runat="server" /></td></tr>
<tr><td>CPU个数</td><td><asp:Label ID="cpuc" runat="server" /></td></tr>
<tr><td>CPU类型</td><td><asp:Label ID="cputype" runat="server" /></td></tr>
<tr><td>内存使用率</td><td><asp:Label ID="LbdwMemoryLoad" runat="server" /></td></tr>
<tr><td>物理内存</td><td><asp:Label ID="LbdwTotalPhys" runat="server" /></td></tr>
<tr><td>可用物理内存</td><td><asp:Label ID="LbdwAvailPhys" runat="server" /></td></tr>
<tr><td>交换文件</td><td><asp:Label ID="LbdwTotalPageFile" runat="server" /></td></tr>
<tr><td>可用交换文件</td><td><asp:Label ID="LbdwAvailPageFile" runat="server" /></td></tr>
<tr><td>虚拟内存</td><td><asp:Label ID="LbdwTotalVirtual" runat="server" /></td></tr>
<tr><td>应用物理路径</td><td><asp:Label ID="serverppath" runat="server" /></td></tr>
<tr><td>当前页物理路径</td><td><asp:Label ID="servernpath" runat="server" /></td></tr>
<tr><td>Session数</td><td><asp:Label ID="servers" runat="server" /></td></tr>
<tr><td>Application数</td><td><asp:Label ID="servera" runat="server" /></td></tr>
<tr><td>页面执行(毫秒)</td><td><asp:Label ID="runtime" runat="server" /></td></tr>
<tr><td>ADODB.RecordSet</td><td><asp:Label ID="serveraccess" runat="server" /></td></tr>
<tr><td>Scripting.FileSystemObject</td><td><asp:Label ID="serverfso" runat="server" /></td></tr>
<tr><td>JMail.SmtpMail</td><td><asp:Label ID="jmail" runat="server" /></td></tr>
<tr><td>MSWC.AdRotator</td><td><asp:Label ID="LB_AdRotator" runat="server" /></td></tr>
<tr><td>MSWC.BrowserType</td><td><asp:Label ID="LB_BrowserType" runat="server" /></td></tr>
<tr><td>MSWC.NextLink</td><td><asp:Label ID="LB_NextLink" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
