<%@ Page Title="Registro guardado" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="INGRESOEXITOSO.aspx.cs" Inherits="TortaRen.INGRESOEXITOSO" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Registro guardado</h2>
    <p>El registro se guardó con éxito.</p>
</asp:Content>
