<%@ Application Codebehind="Global.asax.cs" Inherits="ObneLin.CMS.Web.Global" Language="C#" %>
