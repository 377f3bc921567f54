/*
 * Lists users in a grid filtered by role, area, active state and name, and sends create and edit
 * to NuevoUsuario.aspx. CargarData loads all users each time and narrows them in memory with the
 * current control values, so the search button and paging apply the same filters. Deleting is
 * two-step: RowDeleting registers a confirm script with the id, and Button2_Click deletes the id
 * held in hdnId.
 */
using System;
using System.Data;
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



public partial class RegistraUsuarios_Form : System.Web.UI.Page
{
    UsuariosBL objUsuariosBL;

    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("RegistraUsuario.aspx");
        Master.SetMapPath("Administracion > Mantenimiento de Usuarios");
        btnEliminar.Style.Add(HtmlTextWriterStyle.Display, "none"); //Texto Invisible
        objUsuariosBL = new UsuariosBL();

        if (!IsPostBack)
        {
             CargarCombo();
             CargarData();
        }
    }

    private void CargarCombo()
    {
        ddlAreas.DataSource = new AreasBL().ListarAreas();
        ddlAreas.DataTextField = "Descripcion";
        ddlAreas.DataValueField = "IdArea";
        ddlAreas.DataBind();
        Util.AgregarSeleccione(ddlAreas,"<Todos>","0");

        ddlRoles.DataSource = new RolesBL().ListarRoles();
        ddlRoles.DataTextField = "Descripcion";
        ddlRoles.DataValueField = "IdRol";
        ddlRoles.DataBind();
        Util.AgregarSeleccione(ddlRoles,"<Todos>","0");
    }

    private void CargarData()
    {   
        // Example: role "3", area "0", chkActivo unchecked, name "ana" keeps active users with
        // IdRol 3 in any area whose upper-cased Nombre contains "ANA". Checking chkActivo keeps
        // inactive users too.
        List<Usuarios> listaUsuarios = objUsuariosBL.ListarTodosUsuarios();

        listaUsuarios = listaUsuarios.FindAll(obj => obj.IdRol.Equals(Convert.ToInt32(ddlRoles.SelectedValue)) || ddlRoles.SelectedValue.Equals("0"));
        listaUsuarios = listaUsuarios.FindAll(obj => obj.IdArea.Equals(Convert.ToInt32(ddlAreas.SelectedValue)) || ddlAreas.SelectedValue.Equals("0"));
        if (!chkActivo.Checked)
        {
            listaUsuarios = listaUsuarios.FindAll(obj => obj.Activo.Equals(true));
        }
        // An empty name box skips this filter; otherwise the match is by substring,
        // case-insensitive through ToUpper.
        listaUsuarios = listaUsuarios.FindAll(obj => obj.Nombre.ToUpper().Contains(txtnombre.Text.ToUpper()) || txtnombre.Text.Equals(""));
        gvw_Datos.DataSource = listaUsuarios;
        gvw_Datos.DataBind();
    }

    public void gvw_Datos_RowCreated(object sender, GridViewRowEventArgs e)
    {
        switch (e.Row.RowType)
        {
            case DataControlRowType.DataRow:
                break;
        }

    }

    protected void gvw_Datos_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Editing is not inline: the id from cell 0 is passed as IdUsuario, which puts
        // NuevoUsuario into update mode.
        string IdUsuario = gvw_Datos.Rows[e.NewEditIndex].Cells[0].Text;
        Response.Redirect("NuevoUsuario.aspx?IdUsuario=" + IdUsuario);
    }

    protected void gvw_Datos_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        
    }

    protected void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Paging reapplies the filters from the controls' current values.
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }

    protected void gvw_Datos_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
    }

    protected void gvw_Datos_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string IdUsuario = gvw_Datos.Rows[e.RowIndex].Cells[0].Text;
        Anthem.Manager.RegisterClientScriptBlock(this.GetType(), "_confirm_", "javascript:confirmDelete('" + IdUsuario + "');", false);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // No IdUsuario is passed, so NuevoUsuario opens in insert mode.
        Response.Redirect("NuevoUsuario.aspx");
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        CargarData();
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string IdUsuario = hdnId.Value;
        try
        {
            // An empty or non-numeric hdnId makes Convert.ToInt32 throw here, which shows the
            // generic error; on success the filtered list is rebound.
            objUsuariosBL.EliminarUsuarios(Convert.ToInt32(IdUsuario));
            CargarData();
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);

        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }
}
