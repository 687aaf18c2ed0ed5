<%@ Application Codebehind="Global.asax.cs" Inherits="Quamerio.MvcApplication" Language="C#" %>
