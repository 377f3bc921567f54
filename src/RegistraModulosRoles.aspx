<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="RegistraModulosRoles_Form.aspx.cs" Inherits="RegistraModulosRoles_Form" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Contenido" runat="server">
    Modulo: <asp:DropDownList ID="ddlModulo" runat="server" DataTextField="Descripcion" DataValueField="Id" />
    <asp:Button ID="Button1" runat="server" Text="Asignar" OnClick="Button1_Click" />
    <asp:GridView ID="gvw_Datos" runat="server" AutoGenerateColumns="false" AllowPaging="true"
        OnRowEditing="gvw_Datos_RowEditing" OnRowCancelingEdit="gvw_Datos_RowCancelingEdit" OnPageIndexChanging="gvw_Datos_PageIndexChanging"
        OnRowUpdating="gvw_Datos_RowUpdating" OnRowDeleting="gvw_Datos_RowDeleting">
        <Columns>
            <asp:BoundField DataField="Id" HeaderText="Codigo" ReadOnly="true" />
            <asp:BoundField DataField="Modulo" HeaderText="Modulo" ReadOnly="true" />
            <asp:TemplateField HeaderText="Perfil">
                <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("Rol")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Rol") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" EditText="Editar" DeleteText="Eliminar" UpdateText="Grabar" CancelText="Cancelar" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdnId" runat="server" />
    <asp:Button ID="btnEliminar" runat="server" OnClick="Button2_Click" />
</asp:Content>
