<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AppFileSelect.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.DownLoad.AppFileSelect" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>选择文件</title>
<link id="SheetCss" runat="server" rel="stylesheet" type="text/css" visible="false" />
<link id="ControlCss" runat="server" rel="stylesheet" type="text/css" visible="false" />
<script type="text/javascript">
// a folder opens through btnOpenDir, a file is picked into tbxSelectedFiles and returned by btnOpenFile
function pick(a) {
    document.getElementById('hdfDir').value = a.getAttribute('data-path');
    if (a.getAttribute('data-type') == 'dir') {
        document.getElementById('currentDir').value = a.getAttribute('data-path');
        document.getElementById('btnOpenDir').click();
    } else {
        document.getElementById('tbxSelectedFiles').value = a.getAttribute('data-name');
    }
    return false;
}
// btnOpenFile sets window.returnValue and closes the window: pass the value to the page that opened it
window.addEventListener('pagehide', function () {
    if (window.returnValue && window.opener && window.opener.pickFile) window.opener.pickFile(window.returnValue);
});
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<p>目录 <asp:DropDownList ID="ddlGotoDir" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGotoDir_SelectedIndexChanged" />
<asp:Button ID="btnUp" runat="server" Text="上一级" OnClick="btnUp_Click" /></p>
<asp:DataList ID="FileList" runat="server" RepeatColumns="4" CellPadding="4" OnItemDataBound="FileList_ItemDataBound">
<ItemTemplate>
    <asp:Image ID="imgFileICO" runat="server" />
    <asp:HiddenField ID="hdfFileType" runat="server" Value='<%# Eval("FileType") %>' />
    <a href="#" onclick="return pick(this)" data-type="<%# Eval("FileType") %>" data-name="<%# Server.HtmlEncode((string)Eval("FileName")) %>" data-path="<%# Server.HtmlEncode((string)Eval("FilePath")) %>"><%# Server.HtmlEncode((string)Eval("FileName")) %></a>
</ItemTemplate>
</asp:DataList>
<p>文件 <asp:TextBox ID="tbxSelectedFiles" runat="server" Width="240" />
<asp:Button ID="btnOpenFile" runat="server" Text="确定" OnClick="btnOpenFile_Click" />
类型 <asp:DropDownList ID="ddlExtension" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExtension_SelectedIndexChanged">
    <asp:ListItem Value=".*">所有文件</asp:ListItem><asp:ListItem Value=".zip">.zip</asp:ListItem><asp:ListItem Value=".rar">.rar</asp:ListItem>
    <asp:ListItem Value=".exe">.exe</asp:ListItem><asp:ListItem Value=".jpg">.jpg</asp:ListItem><asp:ListItem Value=".gif">.gif</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="btnCancel" runat="server" Text="取消" OnClientClick="window.close();return false;" /></p>
<asp:HiddenField ID="hdfDir" runat="server" />
<asp:HiddenField ID="currentDir" runat="server" />
<asp:Button ID="btnOpenDir" runat="server" Text="打开" style="display:none" OnClick="btnOpenDir_Click" />
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
