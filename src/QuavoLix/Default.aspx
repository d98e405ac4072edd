<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="TortaRen.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>QuavoLix - Ingreso</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>QuavoLix</h2>
        <p>Usuario: <asp:DropDownList ID="DropDownList1" runat="server" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
        <p>Clave: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></p>
        <asp:Button ID="Button1" runat="server" Text="Ingresar" OnClick="Button1_Click" />
    </form>
</body>
</html>
