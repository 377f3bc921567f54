/*
 * Maintains roles in a grid: lists them from RolesBL, adds one from txtPerfil, edits a description
 * inline and deletes after a client-side confirmation. Deleting takes two round trips: RowDeleting
 * only registers a confirmDelete script with the row's id, and Button2_Click later deletes the id
 * found in hdnId. Every change rebinds the grid through CargarData.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Anthem;

using Caltavan.Comun.BL;
using Caltavan.Comun.BE;


public partial class RegistraPerfiles_Form : System.Web.UI.Page
{ 
    RolesBL objRolesBL;

    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("RegistraPerfiles.aspx");
        Master.SetMapPath("Administracion > Mantenimiento de Perfiles");
        // display:none rather than Visible=false keeps the button rendered in the page while
        // hiding it.
        btnEliminar.Style.Add(HtmlTextWriterStyle.Display, "none"); //Texto Invisible
        objRolesBL = new RolesBL();

        // The grid is bound only on the first request; handlers rebind after each change.
        if (!IsPostBack) CargarData();
    }

    private void CargarData()
    {   
        gvw_Datos.DataSource = objRolesBL.ListarRoles();
        gvw_Datos.DataBind();
    }

    /// <summary>
    /// Only Descripcion comes from the form; Activo, IdRol and Aplicacion are fixed values.
    /// </summary>
    private Roles LeerEntidad()
    {
        return new Roles()
        {
            Activo = true,
            Descripcion = txtPerfil.Text,
            IdRol = 1,
            Aplicacion = Constantes.Aplicacion()
        };
    }

    protected void Button2_Click(object sender, EventArgs e) //BOTON OCULTO
    {
        string IdRol = hdnId.Value;
        try
        {
            // An empty or non-numeric hdnId makes Convert.ToInt32 throw inside the try, which
            // shows the generic error.
            objRolesBL.EliminarRoles(Convert.ToInt32(IdRol));
            CargarData();
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(),this);

        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(),this);
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            objRolesBL.InsertarRoles(LeerEntidad());
            Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            CargarData();
            // The text is cleared only after a successful insert; on error the typed value stays.
            txtPerfil.UpdateAfterCallBack = true; 
            txtPerfil.Text = string.Empty;
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    protected void gvw_Datos_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // EditIndex and PageIndex take effect only when the grid is rebound, hence CargarData in
        // each of these handlers.
        gvw_Datos.EditIndex = e.NewEditIndex;
        CargarData();
    }
    
    protected void gvw_Datos_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        gvw_Datos.EditIndex = -1;
        CargarData();
    }
    
    protected void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }
    
    protected void gvw_Datos_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        Roles objRoles = new Roles();
        // Cell 0 holds the role id as plain text and the edit template's TextBox1 the new
        // description; a blank or whitespace-only description is refused before the BL is called.
        objRoles.IdRol = Convert.ToInt32(gvw_Datos.Rows[e.RowIndex].Cells[0].Text);
        objRoles.Descripcion =  (gvw_Datos.Rows[e.RowIndex].FindControl("TextBox1") as System.Web.UI.WebControls.TextBox).Text;

        if (objRoles.Descripcion.Trim().Equals(string.Empty))
        {
            Mensaje.MessageBox("No puede registrar campos en blanco",this);
            return;
        }        
        objRoles.Activo = true;
        try
        {
            objRolesBL.ActualizarRoles(objRoles);
            Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(),this);
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(),this);
        }
        // Leaves edit mode and rebinds whether the update succeeded or failed.
        gvw_Datos.EditIndex = -1;
        CargarData();
    }
    
    protected void gvw_Datos_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string IdRol = gvw_Datos.Rows[e.RowIndex].Cells[0].Text;
        // Registers the confirm script carrying the row's id; nothing is deleted in this handler.
        Anthem.Manager.RegisterClientScriptBlock(this.GetType(), "_confirm_", "javascript:confirmDelete('" + IdRol + "');", false);
    }
}
