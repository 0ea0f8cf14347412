<%@ Application Codebehind="Global.asax.cs" Inherits="Ralleria.MvcApplication" Language="C#" %>
