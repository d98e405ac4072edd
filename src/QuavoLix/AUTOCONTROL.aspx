<%@ Page Title="Autocontrol" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="AUTOCONTROL.aspx.cs" Inherits="TortaRen.AUTOCONTROL" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Autocontrol de órdenes</h2>
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <p>Pacientes atendidos: <asp:TextBox ID="TextBox5" runat="server" AutoPostBack="true" OnTextChanged="TextBox5_TextChanged" />
                <asp:Button ID="Button9" runat="server" Text="Calcular metas" OnClick="Button9_Click" /></p>
            <p>Meta LAB: <asp:Label ID="Label2" runat="server" /> | Meta IMG: <asp:Label ID="Label3" runat="server" />
                | Meta REM: <asp:Label ID="Label4" runat="server" /> | Meta FORM: <asp:Label ID="Label5" runat="server" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <p>LAB: <asp:Label ID="Label6" runat="server" Text="0" />
                <asp:Button ID="Button1" runat="server" Text="+" OnClick="Button1_Click" />
                <asp:Button ID="Button2" runat="server" Text="-" OnClick="Button2_Click" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <p>IMG: <asp:Label ID="Label7" runat="server" Text="0" />
                <asp:Button ID="Button3" runat="server" Text="+" OnClick="Button3_Click" />
                <asp:Button ID="Button4" runat="server" Text="-" OnClick="Button4_Click" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <p>REM: <asp:Label ID="Label8" runat="server" Text="0" />
                <asp:Button ID="Button5" runat="server" Text="+" OnClick="Button5_Click" />
                <asp:Button ID="Button6" runat="server" Text="-" OnClick="Button6_Click" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <p>FORM: <asp:Label ID="Label9" runat="server" Text="0" />
                <asp:Button ID="Button7" runat="server" Text="+" OnClick="Button7_Click" />
                <asp:Button ID="Button8" runat="server" Text="-" OnClick="Button8_Click" /></p>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="Button10" runat="server" Text="Guardar" OnClick="Button10_Click" />
    <asp:GridView ID="GridView1" runat="server" OnRowDataBound="GridView1_RowDataBound" />
    <asp:GridView ID="GridView2" runat="server" />
    <asp:GridView ID="GridView3" runat="server" />
</asp:Content>
