<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="Login_Form" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Intranet - Ingreso</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>Usuario: <asp:TextBox ID="txtUsuario" runat="server" /></p>
        <p>Contraseña: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnIngresar" runat="server" Text="Ingresar" OnClick="btnIngresar_Click" />
        <p><asp:Label ID="lblMensaje" runat="server" /></p>
    </form>
</body>
</html>
