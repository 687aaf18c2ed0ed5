<%@ Application Codebehind="Global.asax.cs" Inherits="TorroTra.Quamerio.Global" Language="C#" %>
