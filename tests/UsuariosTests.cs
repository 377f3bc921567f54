/*
 * xUnit tests that drive the user-maintenance pages through a Navegador session logged in as
 * admin. New users are saved through NuevoUsuario.aspx, and the results are then checked in the
 * RegistraUsuarios.aspx listing. The tests rely on the seeded users "admin" and "archivo", and
 * each test creates users under its own names.
 */
using System.Linq;
using Xunit;

namespace Intranet.Tests
{
    public class UsuariosTests
    {
        /// <summary>Llena el formulario de NuevoUsuario.aspx con datos propios del usuario, con los valores dados encima, y pulsa Grabar.</summary>
        private static Navegador Grabar(Navegador navegador, string usuario, params (string id, string valor)[] valores)
        {
            // The caller's pairs are appended after the defaults. For example, ("ddlRol", "2") is
            // sent after the default ("ddlRol", "1") for the same field.
            return navegador.Pulsar("Button4", new[] { ("txtUsuario", usuario), ("txtPassword", "clave"), ("txtNombreCompleto", "Nombre " + usuario),
                ("txtMail", usuario + "@intranet.local"), ("txtActiveDirectory", usuario), ("ddlArea", "1"), ("ddlRol", "1") }.Concat(valores).ToArray());
        }

        [Fact]
        public void ListaFiltraPorAreaPerfilNombreEInactivos()
        {
            // pedro is saved as inactive, so the default listing below must leave him out while
            // still showing admin.
            Grabar(Navegador.Admin("NuevoUsuario.aspx"), "pedro", ("rbtlActivo", "Inactivo"));
            Navegador navegador = Navegador.Admin("RegistraUsuarios.aspx");
            Assert.Contains("Administracion > Mantenimiento de Usuarios", navegador.Html);
            Assert.Equal(-1, navegador.Fila("pedro"));
            Assert.NotEqual(-1, navegador.Fila("admin"));

            // Role filter 2 drops admin but keeps archivo.
            navegador.Pulsar("Button3", ("ddlRoles", "2"));
            Assert.Equal(-1, navegador.Fila("admin"));
            Assert.NotEqual(-1, navegador.Fila("archivo"));
            // With the role back at 0, the name search "PEDRO" finds nothing, because pedro is
            // inactive and inactive users are not yet included.
            Assert.Empty(navegador.Pulsar("Button3", ("ddlRoles", "0"), ("txtnombre", "PEDRO")).Filas());
            // Only chkActivo is posted here, so the name from the previous search is expected to
            // still apply. Column 2 of a row holds the user name.
            Assert.Equal("pedro", Assert.Single(navegador.Pulsar("Button3", ("chkActivo", "on")).Filas())[2]);
            // pedro was saved with Grabar's default area 1, so filtering by area 2 empties the
            // list.
            Assert.Empty(navegador.Pulsar("Button3", ("ddlAreas", "2")).Filas());
        }

        [Fact]
        public void UsuarioSeElimina()
        {
            Grabar(Navegador.Admin("NuevoUsuario.aspx"), "borrar");
            Navegador navegador = Navegador.Admin("RegistraUsuarios.aspx").Eliminar("borrar");

            Assert.True(navegador.Alerta("Los datos se eliminaron correctamente"));
            Assert.Equal(-1, navegador.Fila("borrar"));
        }

        [Fact]
        public void NuevoUsuarioHabilitaArchivoSoloParaElPerfilArchivoYSeGuarda()
        {
            // Button1 on the listing opens the new-user form, where ddlArchivo starts disabled.
            Navegador navegador = Navegador.Admin("RegistraUsuarios.aspx").Pulsar("Button1");
            Assert.Contains(" disabled=", navegador.Etiqueta("ddlArchivo"));
            // A ddlRol postback with role 2 enables ddlArchivo, and switching back to role 1
            // disables it again.
            navegador.Evento("ddlRol", "", ("ddlRol", "2"));
            Assert.DoesNotContain(" disabled=", navegador.Etiqueta("ddlArchivo"));
            navegador.Evento("ddlRol", "", ("ddlRol", "1"));
            Assert.Contains(" disabled=", navegador.Etiqueta("ddlArchivo"));

            navegador.Evento("ddlRol", "", ("ddlRol", "2"));
            // ddlRol is passed again because Grabar would otherwise send its default role 1.
            Grabar(navegador, "lucia", ("ddlRol", "2"), ("ddlArchivo", "1"));
            Assert.True(navegador.Alerta("Los datos se registraron correctamente"));
            // After a successful save, the form fields are cleared.
            Assert.Equal("", navegador.Valor("txtUsuario"));
            navegador.Pulsar("Button2");
            Assert.EndsWith("/RegistraUsuarios.aspx", navegador.Url.AbsolutePath);
            Assert.NotEqual(-1, navegador.Fila("lucia"));
        }

        [Fact]
        public void EditarUsuarioCargaSusDatosYGuarda()
        {
            Navegador navegador = Navegador.Admin("RegistraUsuarios.aspx");
            navegador.Clic(navegador.Fila("archivo"), "Editar");
            // The seeded "archivo" user is edited through IdUsuario=2.
            Assert.EndsWith("/NuevoUsuario.aspx?IdUsuario=2", navegador.Url.PathAndQuery);
            Assert.Equal("archivo@intranet.local", navegador.Valor("txtMail"));
            Assert.Equal("2", navegador.Valor("ddlRol"));
            Assert.Equal("1", navegador.Valor("ddlArchivo"));

            navegador.Pulsar("Button4", ("txtNombreCompleto", "Encargado del Archivo"));
            Assert.True(navegador.Alerta("Los datos se actualizaron correctamente"));
            // Column 1 of a listing row holds the full name.
            Assert.Equal("Encargado del Archivo", navegador.Abrir("RegistraUsuarios.aspx").Filas()[navegador.Fila("archivo")][1]);
        }

        [Fact]
        public void DatosDeOtroUsuarioActivoSeRechazan()
        {
            Navegador navegador = Navegador.Admin("NuevoUsuario.aspx");
            // The e-mail check ignores case and the leading space.
            Assert.True(Grabar(navegador, "otro", ("txtMail", " ADMIN@intranet.local")).Alerta("Ya existe un usuario registrado con ese e-mail"));
            // The user-name check ignores case and the trailing space.
            Assert.True(Grabar(navegador, "otro", ("txtUsuario", "Admin ")).Alerta("Este usuario ya se encuentra registrado"));
            Assert.True(Grabar(navegador, "otro", ("txtActiveDirectory", "archivo")).Alerta("Ya existe un usuario registrado con ese dato en el directorio activo"));
            // Two users with an empty directory value do not count as duplicates of each other.
            Assert.True(Grabar(navegador, "sinad1", ("txtActiveDirectory", "")).Alerta("Los datos se registraron correctamente"));
            Assert.True(Grabar(navegador, "sinad2", ("txtActiveDirectory", "")).Alerta("Los datos se registraron correctamente"));
            // None of the rejected attempts saved a row.
            Assert.Equal(-1, navegador.Abrir("RegistraUsuarios.aspx").Fila("Nombre otro"));
        }
    }
}
