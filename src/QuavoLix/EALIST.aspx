<%@ Page Title="Listado de eventos adversos" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="EALIST.aspx.cs" Inherits="TortaRen.EALIST" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Listado de eventos adversos</h2>
    <p>Reportado por: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /></p>
    <asp:GridView ID="GridView1" runat="server" />
    <asp:Chart ID="Chart1" runat="server"><Series><asp:Series /></Series></asp:Chart>
    <asp:Chart ID="Chart2" runat="server"><Series><asp:Series /></Series></asp:Chart>
    <asp:Chart ID="Chart3" runat="server"><Series><asp:Series /></Series></asp:Chart>
    <asp:Label ID="Label3" runat="server" />
</asp:Content>
