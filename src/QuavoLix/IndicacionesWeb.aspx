<%@ Page Title="Indicaciones médicas" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="IndicacionesWeb.aspx.cs" Inherits="TortaRen.IndicacionesWeb" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Indicaciones médicas</h2>
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p>Especialidad: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
            <p>Indicación: <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" /></p>
            <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="15" Columns="80" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
