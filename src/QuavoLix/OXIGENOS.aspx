<%@ Page Title="Entrega de oxígeno" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="OXIGENOS.aspx.cs" Inherits="TortaRen.OXIGENOS" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Entrega de oxígeno</h2>
    <p>Identificación: <asp:TextBox ID="TextBox1" runat="server" /></p>
    <p>Tipo:
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem>Concentrador</asp:ListItem>
            <asp:ListItem>Bala de oxígeno</asp:ListItem>
            <asp:ListItem>Oxígeno portátil</asp:ListItem>
        </asp:DropDownList></p>
    <p>Fecha: <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /></p>
    <p>Ingresado por: <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /></p>
    <p>IP: <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /></p>
    <asp:Button ID="Button1" runat="server" Text="Guardar" OnClick="Button1_Click" />
    <p><asp:Label ID="Label2" runat="server" /></p>
</asp:Content>
