/*
 * Exercises the module, profile and profile-module pages as admin. It covers adding, renaming
 * through Editar and Grabar, deleting through the confirm flow, and refusing duplicates, blanks
 * and records in use.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Intranet.Tests
{
    public class ModulosTests
    {
        /// <summary>
        /// Editing takes two postbacks on the same row index. Editar puts the row in edit mode,
        /// then Grabar posts the new text in TextBox1.
        /// </summary>
        private static void Renombrar(Navegador navegador, string texto, string nuevo)
        {
            int fila = navegador.Fila(texto);
            navegador.Clic(fila, "Editar").Clic(fila, "Grabar", ("TextBox1", nuevo));
        }

        [Fact]
        public void ModuloSeAgregaEditaYElimina()
        {
            Navegador navegador = Navegador.Admin("RegistraModulos.aspx");
            // RegistraPerfiles.aspx is an existing module that the duplicate case relies on.
            Assert.NotEqual(-1, navegador.Fila("RegistraPerfiles.aspx"));

            navegador.Pulsar("Button1", ("txtArea", "Reportes"));
            Assert.True(navegador.Alerta("Los datos se registraron correctamente"));
            // A successful insert clears txtArea.
            Assert.Equal("", navegador.Valor("txtArea"));
            Renombrar(navegador, "Reportes", "Reportes Mensuales");
            Assert.True(navegador.Alerta("Los datos se actualizaron correctamente"));
            navegador.Eliminar("Reportes Mensuales");
            Assert.True(navegador.Alerta("Los datos se eliminaron correctamente"));
            Assert.Equal(-1, navegador.Fila("Reportes Mensuales"));
        }

        [Fact]
        public void PerfilSeAgregaEditaEnlazaYElimina()
        {
            Navegador navegador = Navegador.Admin("RegistraPerfiles.aspx");
            navegador.Pulsar("Button1", ("txtPerfil", "Consultas"));
            Assert.True(navegador.Alerta("Los datos se registraron correctamente"));
            Renombrar(navegador, "Consultas", "Consultas Externas");
            Assert.True(navegador.Alerta("Los datos se actualizaron correctamente"));
            // Cell 0 holds the role id used in the link below.
            string id = navegador.Filas()[navegador.Fila("Consultas Externas")][0];
            // The link carries IdRol and the URL-encoded name, with the space as "+", and the &
            // appears HTML-encoded as &amp;.
            Assert.Contains("href=\"RegistraModulosRoles.aspx?IdRol=" + id + "&amp;Rol=Consultas+Externas\"", navegador.Html);

            navegador.Eliminar("Consultas Externas");
            Assert.True(navegador.Alerta("Los datos se eliminaron correctamente"));
            Assert.Equal(-1, navegador.Fila("Consultas Externas"));
        }

        [Fact]
        public void ModuloDelPerfilSeAsignaEditaYQuita()
        {
            Navegador navegador = Navegador.Admin("RegistraPerfiles.aspx").Pulsar("Button1", ("txtPerfil", "Auditoria"));
            // The profile-module page takes the role from the IdRol and Rol query values.
            navegador.Abrir("RegistraModulosRoles.aspx?IdRol=" + navegador.Filas()[navegador.Fila("Auditoria")][0] + "&Rol=Auditoria");
            Assert.Contains("Mantenimiento de Modulos Asociados al Perfil: Auditoria</span>", navegador.Html);
            Assert.Empty(navegador.Filas());
            Assert.Equal(6, Regex.Matches(navegador.Html, "<option").Count);

            // Module 3 is RegistraModulos.aspx, as the single row's cell [1] shows.
            navegador.Pulsar("Button1", ("ddlModulo", "3"));
            Assert.True(navegador.Alerta("Los datos se registraron correctamente"));
            Assert.Equal("RegistraModulos.aspx", Assert.Single(navegador.Filas())[1]);
            // This goes through ActualizarModulosRoles, which renames the Auditoria role itself.
            Renombrar(navegador, "Auditoria", "Auditoria Interna");
            Assert.True(navegador.Alerta("Los datos se actualizaron correctamente"));
            // Cell [2] shows the role name read through the join.
            Assert.Equal("Auditoria Interna", navegador.Filas()[0][2]);
            navegador.Eliminar("RegistraModulos.aspx");
            Assert.True(navegador.Alerta("Los datos se eliminaron correctamente"));
            Assert.Empty(navegador.Filas());
            // Removing the assignment leaves the renamed role on the profile list.
            Assert.NotEqual(-1, navegador.Abrir("RegistraPerfiles.aspx").Fila("Auditoria Interna"));
        }

        [Fact]
        public void DuplicadosSeRechazan()
        {
            // The duplicate check trims and ignores case, so "  registraPERFILES.aspx " matches
            // RegistraPerfiles.aspx. The module count stays at 6.
            Navegador navegador = Navegador.Admin("RegistraModulos.aspx").Pulsar("Button1", ("txtArea", "  registraPERFILES.aspx "));
            Assert.True(navegador.Alerta("Ya existe un módulo con esa descripción"));
            Assert.Equal(6, navegador.Filas().Count);

            // Administrador, IdRol 1, already has module 1, so the second link is refused and its
            // six rows stay.
            navegador.Abrir("RegistraModulosRoles.aspx?IdRol=1&Rol=Administrador").Pulsar("Button1", ("ddlModulo", "1"));
            Assert.True(navegador.Alerta("Ya tiene asignado ese rol"));
            Assert.Equal(6, navegador.Filas().Count);
        }

        [Fact]
        public void CamposEnBlancoSeRechazan()
        {
            Navegador navegador = Navegador.Admin("RegistraModulos.aspx");
            // A name of only spaces counts as blank.
            Renombrar(navegador, "Areas_Form.aspx", "  ");
            Assert.True(navegador.Alerta("No puede registrar campos en blanco"));

            navegador.Abrir("RegistraPerfiles.aspx");
            Renombrar(navegador, "Archivo", "");
            Assert.True(navegador.Alerta("No puede registrar campos en blanco"));
            Assert.NotEqual(-1, navegador.Abrir("RegistraPerfiles.aspx").Fila("Archivo"));
            // Both originals survive the refused renames.
            Assert.NotEqual(-1, navegador.Abrir("RegistraModulos.aspx").Fila("Areas_Form.aspx"));
        }

        [Fact]
        public void EliminarLoQueEstaEnUsoSeRechaza()
        {
            Navegador navegador = Navegador.Admin("RegistraModulos.aspx");
            // Areas_Form.aspx is linked to a profile, so the page refuses with its own message.
            navegador.Eliminar("Areas_Form.aspx");
            Assert.True(navegador.Alerta("Este módulo se encuentra asignado a un perfil, revise"));

            navegador.Abrir("RegistraPerfiles.aspx");
            navegador.Eliminar("Administrador");
            // Deleting Administrador fails and shows only the generic error, and the role row
            // stays.
            Assert.True(navegador.Alerta("Ocurrió un error, vuelva a intentarlo"));
            Assert.NotEqual(-1, navegador.Fila("Administrador"));
            Assert.NotEqual(-1, navegador.Abrir("RegistraModulos.aspx").Fila("Areas_Form.aspx"));
        }
    }
}
