<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="RegistraPerfiles_Form.aspx.cs" Inherits="RegistraPerfiles_Form" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Contenido" runat="server">
    Perfil: <anthem:TextBox ID="txtPerfil" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="Agregar" OnClick="Button1_Click" />
    <asp:GridView ID="gvw_Datos" runat="server" AutoGenerateColumns="false" AllowPaging="true"
        OnRowEditing="gvw_Datos_RowEditing" OnRowCancelingEdit="gvw_Datos_RowCancelingEdit" OnPageIndexChanging="gvw_Datos_PageIndexChanging"
        OnRowUpdating="gvw_Datos_RowUpdating" OnRowDeleting="gvw_Datos_RowDeleting">
        <Columns>
            <asp:BoundField DataField="IdRol" HeaderText="Codigo" ReadOnly="true" />
            <asp:TemplateField HeaderText="Perfil">
                <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("Descripcion")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("Descripcion") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink runat="server" Text="Modulos" NavigateUrl='<%# "RegistraModulosRoles.aspx?IdRol=" + Eval("IdRol") + "&Rol=" + HttpUtility.UrlEncode(Eval("Descripcion").ToString()) %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" EditText="Editar" DeleteText="Eliminar" UpdateText="Grabar" CancelText="Cancelar" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hdnId" runat="server" />
    <asp:Button ID="btnEliminar" runat="server" OnClick="Button2_Click" />
</asp:Content>
