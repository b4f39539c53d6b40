<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Text2Image.aspx.cs" Inherits="ObneLin.CMS.Web.Text2Image" %>
<html><body><form id="form1" runat="server"></form></body></html>
