<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="logout.aspx.cs" Inherits="WebUI.logout" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>退出</title></head>
<body>已退出登录。</body>
</html>
