<%@ Page Title="Imprimir evento adverso" Language="C#" MasterPageFile="~/TortaRen.Master" AutoEventWireup="true" CodeBehind="EAIMPRIMIR.aspx.cs" Inherits="TortaRen.EAIMPRIMIR" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Imprimir evento adverso</h2>
    <p><asp:TextBox ID="TextBox1" runat="server" /></p>
    <asp:Button ID="Button1" runat="server" Text="Imprimir" OnClick="Button1_Click" />
</asp:Content>
