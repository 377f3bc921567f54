<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="NuevoUsuario_Form.aspx.cs" Inherits="NuevoUsuario_Form" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Contenido" runat="server">
    <p>Usuario: <anthem:TextBox ID="txtUsuario" runat="server" /></p>
    <p>Contraseña: <anthem:TextBox ID="txtPassword" runat="server" /></p>
    <p>Nombre completo: <anthem:TextBox ID="txtNombreCompleto" runat="server" /></p>
    <p>E-mail: <anthem:TextBox ID="txtMail" runat="server" /></p>
    <p>Directorio activo: <anthem:TextBox ID="txtActiveDirectory" runat="server" /></p>
    <anthem:RadioButtonList ID="rbtlActivo" runat="server" RepeatDirection="Horizontal">
        <asp:ListItem Text="Activo" Selected="True" />
        <asp:ListItem Text="Inactivo" />
    </anthem:RadioButtonList>
    <p>Area: <anthem:DropDownList ID="ddlArea" runat="server" /></p>
    <p>Perfil: <anthem:DropDownList ID="ddlRol" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRol_SelectedIndexChanged" /></p>
    <p>Archivo: <anthem:DropDownList ID="ddlArchivo" runat="server" />
        <anthem:RequiredFieldValidator ID="rfvArchivo" runat="server" ControlToValidate="ddlArchivo" ErrorMessage="Seleccione el archivo" /></p>
    <asp:Button ID="Button4" runat="server" Text="Grabar" OnClick="Button4_Click" />
    <asp:Button ID="Button2" runat="server" Text="Regresar" OnClick="Button2_Click" CausesValidation="false" />
</asp:Content>
