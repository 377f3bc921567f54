/*
 * Drives the running site through Navegador to check sign-in and page access. The cases are a
 * wrong password, the admin landing page, an anonymous request, and a profile lacking the page's
 * module.
 */
using System.Net;
using Xunit;

namespace Intranet.Tests
{
    public class AccesoTests
    {
        [Fact]
        public void IngresoConPasswordErradoSeQuedaEnLogin()
        {
            Navegador navegador = Navegador.Ingresar("admin", "otra");

            Assert.EndsWith("/Login.aspx", navegador.Url.AbsolutePath);
            Assert.Contains("Usuario o contraseña incorrectos", navegador.Html);
        }

        [Fact]
        public void IngresoDeAdminLlevaAUsuarios()
        {
            Navegador navegador = Navegador.Ingresar("admin", "admin");

            Assert.EndsWith("/RegistraUsuarios.aspx", navegador.Url.AbsolutePath);
            Assert.Contains("Administracion > Mantenimiento de Usuarios", navegador.Html);
        }

        [Fact]
        public void PaginaSinIngresarLlevaALogin()
        {
            Navegador navegador = new Navegador().Abrir("Maestros/Areas_Form.aspx");

            // This uses Equal because ~/Login.aspx resolves to the site root.
            Assert.Equal("/Login.aspx", navegador.Url.AbsolutePath);
        }

        [Fact]
        public void PerfilSinElModuloRecibeAccesoDenegado()
        {
            // Sign-in succeeds and redirects to RegistraUsuarios.aspx, and the 403 comes from that
            // page's module check. The HttpClient follows the redirect.
            Navegador navegador = Navegador.Ingresar("archivo", "archivo");

            Assert.Equal(HttpStatusCode.Forbidden, navegador.Estado);
            Assert.Equal("Acceso denegado", navegador.Html);
        }
    }
}
