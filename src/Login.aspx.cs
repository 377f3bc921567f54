/*
 * Signs a user in by matching the typed credentials against the active users, stores the match in
 * the session and opens the user page.
 */
using System;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;

public partial class Login_Form : System.Web.UI.Page
{
    protected void btnIngresar_Click(object sender, EventArgs e)
    {
        // The user name is trimmed and compared ignoring case, while the password must match
        // exactly. The first matching active user wins.
        Usuarios objUsuario = new UsuariosBL().ListarUsuarios().Find(obj => obj.Usuario.Equals(txtUsuario.Text.Trim(), StringComparison.OrdinalIgnoreCase) && obj.Password.Equals(txtPassword.Text));
        if (objUsuario == null)
        {
            lblMensaje.Text = "Usuario o contraseña incorrectos";
            return;
        }
        // ValidarUsuarioAcceso reads this "Usuario" key on later pages.
        Session["Usuario"] = objUsuario;
        Response.Redirect("RegistraUsuarios.aspx");
    }
}
