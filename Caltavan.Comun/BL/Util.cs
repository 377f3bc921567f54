/*
 * Holds helpers shared by the pages. The access check reads the session user that Login_Form
 * stores and allows the page only if some role-module link joins that user's IdRol to the page
 * name. The other classes add a placeholder option, show browser alerts, and supply fixed message
 * texts.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public static class Util
    {
        /// <summary>
        /// Sin usuario en sesion lleva a Login.aspx; un usuario cuyo perfil no tiene asignado el
        /// modulo de la pagina recibe 403 y la pagina se detiene.
        /// </summary>
        public static void ValidarUsuarioAcceso(string pagina)
        {
            HttpContext contexto = HttpContext.Current;
            // A missing session and an object of another type both give null.
            Usuarios usuario = contexto.Session["Usuario"] as Usuarios;
            if (usuario == null)
            {
                // Redirect with only a URL ends the response, so the role check below never runs
                // with a null usuario.
                contexto.Response.Redirect("~/Login.aspx");
            }
            // Compares IdRol exactly and the module name ignoring case. For example, a page
            // passing "areas_form.aspx" matches the module "Areas_Form.aspx".
            if (!new ModulosRolesBL().ListarModulosRoles().Exists(obj => obj.IdRol.Equals(usuario.IdRol) && string.Equals(obj.Modulo, pagina, StringComparison.OrdinalIgnoreCase)))
            {
                contexto.Response.StatusCode = 403;
                contexto.Response.Write("Acceso denegado");
                // End stops the page, so the body is only "Acceso denegado", which AccesoTests
                // checks in full.
                contexto.Response.End();
            }
        }

        public static void AgregarSeleccione(DropDownList ddl)
        {
            AgregarSeleccione(ddl, "<Seleccione>", string.Empty);
        }

        public static void AgregarSeleccione(DropDownList ddl, string texto, string valor)
        {
            // Index 0 makes the placeholder the first option. Its empty value is what AreasTests
            // posts to leave the gerencia unchosen.
            ddl.Items.Insert(0, new ListItem(texto, valor));
        }
    }

    public static class Mensaje
    {
        public static void MessageBox(string texto, System.Web.UI.Page page)
        {
            // The key includes the text, so different messages on one page each run once.
            // JavaScriptStringEncode escapes quotes so the text stays inside the alert string.
            Anthem.Manager.RegisterClientScriptBlock(page.GetType(), "_msg_" + texto, "alert('" + HttpUtility.JavaScriptStringEncode(texto) + "');", true);
        }
    }

    public static class Constantes
    {
        public static string TraerMensajeInsercion()
        {
            return "Los datos se registraron correctamente";
        }

        public static string TraerMensajeActualizacion()
        {
            return "Los datos se actualizaron correctamente";
        }

        public static string TraerMensajeEliminacion()
        {
            return "Los datos se eliminaron correctamente";
        }

        public static string TraerMensajeError()
        {
            return "Ocurrió un error, vuelva a intentarlo";
        }

        public static string Aplicacion()
        {
            return "Intranet";
        }
    }
}
