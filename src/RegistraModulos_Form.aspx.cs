/*
 * Maintains the list of modules: a paged grid with inline editing, a text box for adding modules,
 * and a two-step delete. Adding rejects a description that already exists, ignoring case and
 * surrounding spaces. Deleting works the same way as on the role-module page:
 * gvw_Datos_RowDeleting registers a confirmDelete call with the row id, and Button2_Click deletes
 * the id held in hdnId.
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

public partial class RegistraModulos_Form : System.Web.UI.Page
{
    private ModulosBL objModulosBL;
    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("RegistraModulos.aspx");
        Master.SetMapPath("Administracion > Mantenimiento de Modulos");
        // The delete button stays rendered but hidden with CSS.
        btnEliminar.Style.Add(HtmlTextWriterStyle.Display, "none");
        objModulosBL = new ModulosBL();

        // The grid is bound only on the first load and is kept by view state afterwards.
        if (!IsPostBack)
        {
            CargarData();
        }
    }

    private void CargarData()
    {
        gvw_Datos.DataSource = objModulosBL.ListarModulos();
        gvw_Datos.DataBind();
    }
    private Modulos LeerEntidad()
    {
        // Id is always 1, and the description is sent as typed, without trimming.
        return new Modulos
        {
            Descripcion = txtArea.Text,
            Id = 1
        };
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string _Codigo = hdnId.Value;
        try
        {
            objModulosBL.EliminarModulos(Convert.ToInt32(_Codigo));
            CargarData();
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
        }
        catch (Exception)
        {
            // Any failure to delete shows this message, whatever its cause.
            Mensaje.MessageBox("Este módulo se encuentra asignado a un perfil, revise", this);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {

            // The full list is read again on each add so the duplicate check sees current data.
            List<Modulos> listaModulos = objModulosBL.ListarModulos();
            // Duplicate check ignores case and surrounding spaces, both in the input and in the
            // stored descriptions.
            Modulos objEnt = listaModulos.Find(obj => obj.Descripcion.Trim().ToLower().Equals(txtArea.Text.Trim().ToLower()));
            if (objEnt != null)
            {
                Mensaje.MessageBox("Ya existe un módulo con esa descripción", this);
                return;
            }
            objModulosBL.InsertarModulos(LeerEntidad());
            Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
            CargarData();
            // Flags the text box for re-rendering so the cleared value reaches the page after the
            // callback.
            txtArea.UpdateAfterCallBack = true;
            txtArea.Text = string.Empty;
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

        Modulos objModulos = new Modulos();
        // Cell 0 holds the id, and the new description comes from TextBox1 in the row being
        // edited.
        objModulos.Id = Convert.ToInt32(gvw_Datos.Rows[e.RowIndex].Cells[0].Text);
        objModulos.Descripcion = (gvw_Datos.Rows[e.RowIndex].FindControl("TextBox1") as System.Web.UI.WebControls.TextBox).Text;
        // A blank or all-space description is rejected, and the row stays in edit mode.
        if (objModulos.Descripcion.Trim().Equals(string.Empty))
        {
            Mensaje.MessageBox("No puede registrar campos en blanco", this);
            return;
        }
        try
        {
            objModulosBL.ActualizarModulos(objModulos);
            Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
        // Edit mode ends and the grid reloads even when the update failed.
        gvw_Datos.EditIndex = -1;
        CargarData();
    }
    protected void gvw_Datos_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        string _Codigo = gvw_Datos.Rows[e.RowIndex].Cells[0].Text;
        // Only registers confirmDelete with the row's id; Button2_Click performs the removal.
        Manager.RegisterClientScriptBlock(this.GetType(), "_confirm_", "javascript:confirmDelete('" + _Codigo + "');", false);
    }
}
