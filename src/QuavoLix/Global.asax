<%@ Application Codebehind="Global.asax.cs" Inherits="TortaRen.Global" Language="C#" %>
