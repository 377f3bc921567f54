<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="RegistraUsuarios_Form.aspx.cs" Inherits="RegistraUsuarios_Form" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Contenido" runat="server">
    Area: <asp:DropDownList ID="ddlAreas" runat="server" />
    Perfil: <asp:DropDownList ID="ddlRoles" runat="server" />
    <asp:CheckBox ID="chkActivo" runat="server" Text="Incluir inactivos" />
    Nombre: <asp:TextBox ID="txtnombre" runat="server" />
    <asp:Button ID="Button3" runat="server" Text="Buscar" OnClick="Button3_Click" />
    <asp:Button ID="Button1" runat="server" Text="Nuevo" OnClick="Button1_Click" />
    <asp:GridView ID="gvw_Datos" runat="server" AutoGenerateColumns="false" AllowPaging="true"
        OnRowCreated="gvw_Datos_RowCreated" OnRowEditing="gvw_Datos_RowEditing" OnRowCancelingEdit="gvw_Datos_RowCancelingEdit"
        OnPageIndexChanging="gvw_Datos_PageIndexChanging" OnRowUpdating="gvw_Datos_RowUpdating" OnRowDeleting="gvw_Datos_RowDeleting">
        <Columns>
            <asp:BoundField DataField="IdUsuario" HeaderText="Codigo" />
            <asp:BoundField DataField="Nombre" HeaderText="Nombre" />
            <asp:BoundField DataField="Usuario" HeaderText="Usuario" />
            <asp:BoundField DataField="Email" HeaderText="E-mail" />
            <asp:CheckBoxField DataField="Activo" HeaderText="Activo" />
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" EditText="Editar" DeleteText="Eliminar" UpdateText="Grabar" CancelText="Cancelar" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdnId" runat="server" />
    <asp:Button ID="btnEliminar" runat="server" OnClick="Button2_Click" />
</asp:Content>
