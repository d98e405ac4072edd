<%@ Page Title="Reporte de evento adverso" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="EA.aspx.cs" Inherits="TortaRen.EA" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Reporte de evento adverso</h2>
    <p>Identificación del paciente: <asp:TextBox ID="TextBox1" runat="server" /></p>
    <p>Nombre del paciente: <asp:TextBox ID="TextBox2" runat="server" /></p>
    <p>Tipo de evento: <asp:DropDownList ID="DropDownList1" runat="server" /></p>
    <p>Descripción del evento: <asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" /></p>
    <p>Diagnóstico: <asp:TextBox ID="TextBox4" runat="server" /></p>
    <p>Manejo instaurado: <asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" /></p>
    <p>¿Se informó a la familia?
        <asp:DropDownList ID="DropDownList2" runat="server">
            <asp:ListItem>Si</asp:ListItem>
            <asp:ListItem>No</asp:ListItem>
        </asp:DropDownList></p>
    <p><asp:Label ID="Label2" runat="server" /></p>
    <asp:Button ID="Button1" runat="server" Text="Reportar" OnClick="Button1_Click" />
</asp:Content>
