<%@ Page Title="Listado EPYA/TEP" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="EPYATEPLIST.aspx.cs" Inherits="TortaRen.EPYATEPLIST" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Listado EPYA/TEP</h2>
    <p>Usuario:
        <asp:DropDownList ID="DropDownList1" runat="server" AppendDataBoundItems="true">
            <asp:ListItem>(Todos)</asp:ListItem>
        </asp:DropDownList></p>
    <asp:GridView ID="GridView1" runat="server" />
    <asp:Chart ID="Chart1" runat="server"><Series><asp:Series /></Series></asp:Chart>
    <asp:Chart ID="Chart2" runat="server"><Series><asp:Series /></Series></asp:Chart>
    <asp:Chart ID="Chart3" runat="server"><Series><asp:Series /></Series></asp:Chart>
    <asp:Label ID="Label3" runat="server" />
</asp:Content>
