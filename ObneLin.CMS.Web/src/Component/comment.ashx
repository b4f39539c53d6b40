<%@ WebHandler Language="C#" CodeBehind="comment.ashx.cs" Class="ObneLin.CMS.Web.Component.comment" %>
