<%@ Page Title="Registro EPYA/TEP" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="EPYATEP.aspx.cs" Inherits="TortaRen.EPYATEP" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Registro EPYA/TEP</h2>
    <p>Identificación: <asp:TextBox ID="TextBox1" runat="server" /></p>
    <p>Nombre: <asp:TextBox ID="TextBox2" runat="server" /></p>
    <p>Diagnóstico: <asp:TextBox ID="TextBox6" runat="server" /></p>
    <p>Fecha: <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /></p>
    <p>Ingresado por: <asp:TextBox ID="TextBox5" runat="server" ReadOnly="true" /></p>
    <p>IP: <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /></p>
    <asp:Button ID="Button1" runat="server" Text="Guardar" OnClick="Button1_Click" />
    <p><asp:Label ID="Label2" runat="server" /></p>
</asp:Content>
