<%@ Page Title="Listado de oxígenos" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="OXIGENOLIST.aspx.cs" Inherits="TortaRen.OXIGENOLIST" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Listado de oxígenos</h2>
    <asp:Label ID="Label2" runat="server" />
    <asp:GridView ID="GridView1" runat="server" />
    <asp:GridView ID="GridView2" runat="server" />
</asp:Content>
