<%@ Page Title="Cambio de clave" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="CambiosLogin.aspx.cs" Inherits="TortaRen.CambiosLogin" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Cambio de clave</h2>
    <p><asp:Label ID="Label4" runat="server" Text="Usuario:" /> <asp:Label ID="Label2" runat="server" /></p>
    <p>Nueva clave: <asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /></p>
    <p>Repita la clave: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></p>
    <asp:Button ID="Button1" runat="server" Text="Guardar" OnClick="Button1_Click" />
    <p><asp:Label ID="Label3" runat="server" /></p>
</asp:Content>
