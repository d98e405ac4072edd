<%@ Page Title="Seguimientos" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="Seguimientos.aspx.cs" Inherits="TortaRen.Seguimientos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Seguimientos</h2>

</asp:Content>
