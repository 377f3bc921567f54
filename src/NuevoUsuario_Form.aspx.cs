/*
 * Backs a form that creates a user or, when the query string carries IdUsuario, edits that
 * existing user. On first load Page_Load fills the area, role and file drop-downs and, when
 * editing, copies the stored user into the controls. The file drop-down and its validator start
 * disabled and are switched on only by a loaded user with a non-zero IdArchivo or by choosing the
 * role whose text is "archivo". On save, Button4_Click checks e-mail, user name and directory name
 * against the listed users, then LeerEntidad builds the entity for an update or an insert, chosen
 * by whether IdUsuario is present.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Anthem;

using Caltavan.Comun.BL;
using Caltavan.Comun.BE;

using Caltavan.SGCPD.BL;

public partial class NuevoUsuario_Form : System.Web.UI.Page
{
    /// <summary>
    /// Created again in Page_Load on every request, so the save handler can use it on postbacks.
    /// </summary>
    UsuariosBL objUsuariosBL;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any control is touched.
        Util.ValidarUsuarioAcceso("NuevoUsuario.aspx");
        Master.SetMapPath("Administracion > Nuevo Usuario");
        objUsuariosBL = new UsuariosBL();

        // Lists are bound only on the first request; on postbacks the controls keep their items
        // and selections, and rebinding here would discard the user's choices.
        if (!IsPostBack)
        {
            // Must run before CargarUsuario, which selects items by value in the lists filled
            // here.
            CargarCombo();
            // Disabled by default, so LeerEntidad stores IdArchivo 0 unless a role change or the
            // loaded user enables it.
            ddlArchivo.Enabled = false;
            rfvArchivo.Enabled = false;


            if (this.Page.Request["IdUsuario"] != null)
            {
                CargarUsuario();
            }
        }


    }

    private void CargarUsuario()
    {
        // The IdUsuario request value goes through Convert.ToInt32, which throws on non-numeric
        // text.
        Usuarios obj = new UsuariosBL().TraerUsuarios(Convert.ToInt32(this.Page.Request["IdUsuario"]));
        if (obj != null)
        {
            txtActiveDirectory.Text = obj.UsuarioDirectorioActivo; txtActiveDirectory.UpdateAfterCallBack = true;
            txtMail.Text = obj.Email; txtMail.UpdateAfterCallBack = true;
            txtNombreCompleto.Text = obj.Nombre; txtNombreCompleto.UpdateAfterCallBack = true;
            txtPassword.Text = obj.Password; txtPassword.UpdateAfterCallBack = true;
            txtUsuario.Text = obj.Usuario; txtUsuario.UpdateAfterCallBack = true;
            // Item 0 means active and item 1 inactive; LeerEntidad reads it back the same way from
            // Items[0].Selected.
            if (obj.Activo)
            {
                rbtlActivo.Items[0].Selected = true;
            }
            else
            {
                rbtlActivo.Items[1].Selected = true;
            }
            rbtlActivo.UpdateAfterCallBack = true;

            // IdArchivo 0 means no file. Any other value enables the list and validator so
            // LeerEntidad, which reads ddlArchivo only while enabled, keeps the stored value. If
            // no item carries that id, nothing is selected.
            if (!obj.IdArchivo.Equals(0))
            {   ddlArchivo.Enabled = true; rfvArchivo.Enabled = true; ddlArchivo.UpdateAfterCallBack = true; rfvArchivo.UpdateAfterCallBack = true;
                if (ddlArchivo.Items.FindByValue(obj.IdArchivo.ToString()) != null) ddlArchivo.Items.FindByValue(obj.IdArchivo.ToString()).Selected = true;
            }
            // The FindByValue guard leaves the default selection when the stored id has no item,
            // e.g. IdArea 7 with no item valued "7"; UpdateAfterCallBack is set either way since
            // the if covers only the selection.
            if (ddlArea.Items.FindByValue(obj.IdArea.ToString()) != null) ddlArea.Items.FindByValue(obj.IdArea.ToString()).Selected = true; ddlArea.UpdateAfterCallBack = true;
            if (ddlRol.Items.FindByValue(obj.IdRol.ToString()) != null) ddlRol.Items.FindByValue(obj.IdRol.ToString()).Selected = true; ddlRol.UpdateAfterCallBack = true;
        }
    }
    
    private void CargarCombo()
    {
        ddlArea.DataSource = new AreasBL().ListarAreas();
        ddlArea.DataTextField = "Descripcion";
        ddlArea.DataValueField = "IdArea";
        ddlArea.DataBind();
        Util.AgregarSeleccione(ddlArea);

        ddlRol.DataSource = new RolesBL().ListarRoles();
        ddlRol.DataTextField = "Descripcion";
        ddlRol.DataValueField = "IdRol";
        ddlRol.DataBind();
        Util.AgregarSeleccione(ddlRol);

        ddlArchivo.DataSource = new MaeArchivoBL().ListarMaeArchivo2();
        ddlArchivo.DataTextField = "Descripcion";
        ddlArchivo.DataValueField = "IdArchivo";
        ddlArchivo.DataBind();
        Util.AgregarSeleccione(ddlArchivo);
    }

    /// <summary>
    /// Returns to the user list without saving.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("RegistraUsuarios.aspx");
    }
    
    /// <summary>
    /// Only fields read from controls vary; Externo is always true, and IdUsuario is the
    /// query-string id when editing or 0 for a new user.
    /// </summary>
    private Usuarios LeerEntidad()
    {
        Usuarios objUsuario = new Usuarios();
        objUsuario.Activo = rbtlActivo.Items[0].Selected;
        objUsuario.UsuarioDirectorioActivo = txtActiveDirectory.Text;
        objUsuario.Email = txtMail.Text;
        objUsuario.Externo = true;
        objUsuario.IdArea = Convert.ToInt32(ddlArea.SelectedValue);
        objUsuario.IdRol = Convert.ToInt32(ddlRol.SelectedValue);
        if (this.Page.Request["IdUsuario"] != null)
            objUsuario.IdUsuario = Convert.ToInt32(this.Page.Request["IdUsuario"]);
        else
            objUsuario.IdUsuario = 0;

        // A disabled list yields IdArchivo 0, matching CargarUsuario's reading of 0 as no file.
        if (ddlArchivo.Enabled) objUsuario.IdArchivo = Convert.ToInt32(ddlArchivo.SelectedValue);
        else objUsuario.IdArchivo = 0;

        objUsuario.Nombre = txtNombreCompleto.Text;
        objUsuario.Password = txtPassword.Text;
        objUsuario.Usuario = txtUsuario.Text;

        return objUsuario;
    }

    /// <summary>
    /// Three uniqueness checks, then update or insert. Each check compares trimmed, lower-cased
    /// values across the ListarUsuarios result and stops at the first conflict with a message, so
    /// nothing is saved.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        List<Usuarios> listaUsuarios = new UsuariosBL().ListarUsuarios();
        Usuarios objDUsuario;

        //Correo
        objDUsuario = listaUsuarios.Find(obj => obj.Email.Trim().ToLower().Equals(txtMail.Text.Trim().ToLower()));
        // A match is allowed only when it is the record being edited, compared as strings:
        // IdUsuario "5" against a stored IdUsuario 5 passes, while "05" would be reported as a
        // duplicate.
        if (objDUsuario != null)
        {
            if (this.Page.Request["IdUsuario"] != null)
            {
                if (!this.Page.Request["IdUsuario"].Equals(objDUsuario.IdUsuario.ToString()))
                {
                    Mensaje.MessageBox("Ya existe un usuario registrado con ese e-mail", this);
                    return;
                }
            }
            else
            {
                Mensaje.MessageBox("Ya existe un usuario registrado con ese e-mail", this);
                return;
            }
        }
        //Usuario
        objDUsuario = listaUsuarios.Find(obj => obj.Usuario.Trim().ToLower().Equals(txtUsuario.Text.Trim().ToLower()));
        // Same rule as the e-mail check, applied to the login name.
        if (objDUsuario != null)
        {
            if (this.Page.Request["IdUsuario"] != null)
            {
                if (!this.Page.Request["IdUsuario"].Equals(objDUsuario.IdUsuario.ToString()))
                {
                    Mensaje.MessageBox("Este usuario ya se encuentra registrado", this);
                    return;
                }
            }
            else
            {
                Mensaje.MessageBox("Este usuario ya se encuentra registrado", this);
                return;
            }

         }
        //Directorio Activo
        objDUsuario = txtActiveDirectory.Text.Trim().Equals(string.Empty) ? null : listaUsuarios.Find(obj => (obj.UsuarioDirectorioActivo ?? string.Empty).Trim().ToLower().Equals(txtActiveDirectory.Text.Trim().ToLower()));
        // A blank directory name skips the search, so any number of users may leave it empty;
        // stored nulls are treated as empty before comparing.
        if (objDUsuario != null)
        {
            if (this.Page.Request["IdUsuario"] != null)
            {
                if (!this.Page.Request["IdUsuario"].Equals(objDUsuario.IdUsuario.ToString()))
                {
                    Mensaje.MessageBox("Ya existe un usuario registrado con ese dato en el directorio activo", this);
                    return;
                }
            }
            else
            {
                Mensaje.MessageBox("Ya existe un usuario registrado con ese dato en el directorio activo", this);
                return;
            }

        }

        // Any exception from update or insert, including conversions inside LeerEntidad, ends in
        // the generic error message.
        try
        {
            if (this.Page.Request["IdUsuario"] != null)
            {
                objUsuariosBL.ActualizarUsuarios(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);             
            }else
            {
                objUsuariosBL.InsertarUsuarios(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
                // Only an insert clears the form for the next entry; after an update the values
                // stay shown.
                LimpiarData();
            }
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    /// <summary>
    /// Empties the text boxes, selects the first radio item (active) and sets both lists to index
    /// -1 to drop their explicit selection. ddlArchivo and its enabled state are left as they are.
    /// </summary>
    private void LimpiarData()
    {
        txtActiveDirectory.Text = string.Empty; txtActiveDirectory.UpdateAfterCallBack = true;
        txtMail.Text = string.Empty; txtMail.UpdateAfterCallBack = true;
        txtNombreCompleto.Text = string.Empty; txtNombreCompleto.UpdateAfterCallBack = true;
        txtPassword.Text = string.Empty; txtPassword.UpdateAfterCallBack = true;
        txtUsuario.Text = string.Empty; txtUsuario.UpdateAfterCallBack = true;
        rbtlActivo.SelectedIndex = 0; rbtlActivo.UpdateAfterCallBack = true;
        ddlArea.SelectedIndex = -1; ddlArea.UpdateAfterCallBack = true;
        ddlRol.SelectedIndex = -1; ddlRol.UpdateAfterCallBack = true;
    }

    /// <summary>
    /// Compares the chosen role's text lower-cased with "archivo": "Archivo" matches, "Archivos"
    /// does not. Any other role disables list and validator, so LeerEntidad then saves IdArchivo 0.
    /// </summary>
    protected void ddlRol_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlRol.SelectedItem.Text.ToLower().Equals("archivo"))
        {
            ddlArchivo.Enabled = true;
            rfvArchivo.Enabled = true;
        }
        else
        {
            ddlArchivo.Enabled = false;
            rfvArchivo.Enabled = false;
        }
        ddlArchivo.UpdateAfterCallBack = true;
        rfvArchivo.UpdateAfterCallBack = true;
    }
}
