/*
 * Manages which modules are assigned to one role; the role comes from the IdRol query-string
 * value, and the Rol value is used only in the breadcrumb. The grid shows the full assignment list
 * filtered to that role and supports paging and inline editing. Adding an assignment first rejects
 * a module name the role already has. Deleting takes two steps: gvw_Datos_RowDeleting only
 * registers a confirmDelete script call with the row id, and Button2_Click then deletes the id
 * found in hdnId.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;
using Anthem;
using System.Data.SqlClient;
using System.Collections.Generic;

public partial class RegistraModulosRoles_Form : System.Web.UI.Page
{
    private ModulosRolesBL objModulosRolesBL;
    
    protected void Page_Load(object sender, EventArgs e)
    {

        Util.ValidarUsuarioAcceso("RegistraModulosRoles.aspx");
        // Rol is HTML-encoded before it goes into the breadcrumb, and a missing Rol value makes
        // ToString throw.
        Master.SetMapPath("Administracion > Mantenimiento de Modulos Asociados al Perfil: " + HttpUtility.HtmlEncode(Page.Request.QueryString["Rol"].ToString()));
        // Hiding with display:none instead of Visible=false keeps the button rendered in the page.
        btnEliminar.Style.Add(HtmlTextWriterStyle.Display, "none");
        objModulosRolesBL = new ModulosRolesBL();

      
        if (!IsPostBack)
        {
            CargarData();
            CargarCombo();
        }
    }
    private void CargarCombo()
    {
        ddlModulo.DataSource = new ModulosBL().ListarModulos();
        ddlModulo.DataBind();
    }
    private void CargarData()
    {
        // Loads every assignment and keeps only those whose IdRol matches the query string; for
        // example, IdRol=3 leaves only the rows with IdRol 3.
        gvw_Datos.DataSource = objModulosRolesBL.ListarModulosRoles().FindAll(obj => obj.IdRol.Equals(Convert.ToInt32(Page.Request.QueryString["IdRol"].ToString())));
        gvw_Datos.DataBind();
    }
    private ModulosRoles LeerEntidad()
    {
        // Id is always set to 1 here, and only IdRol and IdModulo come from the request.
        return new ModulosRoles
        {
            IdRol = Convert.ToInt32(Page.Request.QueryString["IdRol"].ToString()),
            IdModulo = Convert.ToInt32(ddlModulo.SelectedValue),
            Id = 1
        };
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // An empty or non-numeric value makes the conversion inside the try throw, which leads to
        // the error alert.
        string _Codigo = hdnId.Value;
        try
        {
            objModulosRolesBL.EliminarModulosRoles(Convert.ToInt32(_Codigo));
            CargarData();
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
        }
        catch (Exception)
        {
            // The error is shown through a registered client-script alert rather than
            // Mensaje.MessageBox.
            Manager.RegisterClientScriptBlock(this.GetType(), "_msg_", "alert('" + Constantes.TraerMensajeError() + "');", true);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        List<ModulosRoles> listaModulosRoles = objModulosRolesBL.ListarModulosRoles().FindAll(obj => obj.IdRol.Equals(Convert.ToInt32(Page.Request.QueryString["IdRol"].ToString())));
        // Duplicates are matched on the selected module's shown text, ignoring case, against this
        // role's assignments only.
        ModulosRoles objEnt = listaModulosRoles.Find(obj => obj.Modulo.ToLower().Equals(ddlModulo.SelectedItem.Text.ToLower()));
        if (objEnt != null)
        {
            Mensaje.MessageBox("Ya tiene asignado ese rol", this);
            return;
        }
        try
        {
            objModulosRolesBL.InsertarModulosRoles(LeerEntidad());
            Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            CargarData();
            // Clears the module selection once the insert succeeds.
            ddlModulo.SelectedIndex = -1;
            
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }

    protected void gvw_Datos_RowEditing(object sender, GridViewEditEventArgs e)
    {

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

        ModulosRoles objModulosRoles = new ModulosRoles();
        // Only Id (from cell 0) and Rol (from TextBox1 in the edit row) are set on the entity sent
        // for update.
        objModulosRoles.Id = Convert.ToInt32(gvw_Datos.Rows[e.RowIndex].Cells[0].Text);
        objModulosRoles.Rol = (gvw_Datos.Rows[e.RowIndex].FindControl("TextBox1") as System.Web.UI.WebControls.TextBox).Text;
        
        try
        {
            objModulosRolesBL.ActualizarModulosRoles(objModulosRoles);
            Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
        // Edit mode ends and the grid reloads whether or not the update succeeded.
        gvw_Datos.EditIndex = -1;
        CargarData();
    }
    protected void gvw_Datos_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        string _Codigo = gvw_Datos.Rows[e.RowIndex].Cells[0].Text;
        // Nothing is deleted here; the row id from cell 0 is passed to confirmDelete, and
        // Button2_Click does the actual delete.
        Manager.RegisterClientScriptBlock(this.GetType(), "_confirm_", "javascript:confirmDelete('" + _Codigo + "');", false);
    }
}
