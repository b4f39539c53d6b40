<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CheckCode.aspx.cs" Inherits="ObneLin.CMS.Web.CheckCode" EnableViewState="false" %>
