/*
 * Maintains the list of areas on a single page that has two panels: a paged grid of all areas, and
 * an edit form used for both new and existing records. The form mode is kept in ViewState, and
 * CambiarVista shows the panel that matches it. Selecting a grid row copies that row's cells into
 * the form and switches to Editar. Accept then inserts or updates according to the mode, clears
 * the form, returns to the grid and reloads it. Areas are deleted either one at a time from the
 * form or in bulk through the checkboxes in the grid.
 */
using System;
using System.Data;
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

using Caltavan.Comun;
using Caltavan.SGCPD.BL;

public partial class Maestros_Areas_Form : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load creates this on every request, and every handler below uses it.
    /// </summary>
    private AreasBL objAreasBL;

    #region [ Propiedades ]
    /// <summary>
    /// Stored in ViewState so the mode survives postbacks; when nothing is stored yet it reads as
    /// Modo.Trabajo, which is the grid view.
    /// </summary>
    public Modo modoForm
    {
        get
        {
            // The value is written as the enum and read back by parsing its string form.
            return (ViewState["_modoForm_"] == null) ? Modo.Trabajo : (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString());
        }
        set
        {
            ViewState["_modoForm_"] = value;
        }
    }
    #endregion
    #region [ Metodos ]
    /// <summary>
    /// Binds the gerencia list with Descripcion as the shown text and IdGerencia as the value,
    /// which LeerEntidad later converts to int.
    /// </summary>
    private void CargarCombos()
    {
        ddl_Modulos.DataTextField = "Descripcion";
        ddl_Modulos.DataValueField = "IdGerencia";
        ddl_Modulos.DataSource = new GerenciaBL().ListarGerencia();
        ddl_Modulos.DataBind();
        Util.AgregarSeleccione(ddl_Modulos);
    }


    #region Formulario
    /// <summary>
    /// The access check and breadcrumb run on every request, but the grid and combo are bound only
    /// on the first load and then kept by view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Util.ValidarUsuarioAcceso("Areas_Form.aspx");
        Master.SetMapPath("Parametros > Areas");
        objAreasBL = new AreasBL();
        if (!IsPostBack)
        {
            CargarData();
            CargarCombos();
        }
    }

    #endregion

    #region Grilla
    /// <summary>
    /// The grid must be rebound after PageIndex changes, or it keeps showing the old page.
    /// </summary>
    public void gvw_Datos_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }


    private void CargarData()
    {
        gvw_Datos.DataSource = objAreasBL.ListarAreas();
        gvw_Datos.DataBind();


    }
    /// <summary>
    /// Delete is hidden because a new record has nothing to remove yet.
    /// </summary>
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Nuevo;
        CambiarVista();
        LimpiarControles();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;
    }
    /// <summary>
    /// Metodo que cambia los paneles de Editar y Templado
    /// </summary>
    private void CambiarVista()
    {
        // Nuevo and Editar both show the edit panel, and Trabajo shows the grid; any other mode
        // leaves both panels as they are.
        switch (modoForm)
        {
            case Modo.Nuevo:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;
            case Modo.Trabajo:
                pnl_EditGrid.Visible = false;
                pnl_Grid.Visible = true;
                ActualizarDespuesDeCallBack();
                break;
            case Modo.Editar:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;

        }

    }
    /// <summary>
    /// Both panels are flagged because switching modes hides one and shows the other, and both must
    /// be re-rendered after the callback.
    /// </summary>
    private void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;
    }
    #endregion

    protected void TextBox6_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// An empty code gives IdArea 0, as for a new record, while "15" gives 15; non-numeric text
    /// makes Convert.ToInt32 throw, and btn_Aceptar_Click catches it.
    /// </summary>
    private Areas LeerEntidad()
    {
        return new Areas
        {
            Descripcion = txt_Descripcion.Text,
            IdGerencia = Convert.ToInt32(ddl_Modulos.SelectedValue),
            IdArea = txt_Codigo.Text.Equals(string.Empty) ? 0 : Convert.ToInt32(txt_Codigo.Text)
        };
    }
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {
        try
        {
            // The mode chooses between insert and update; in Trabajo neither runs, but the form is
            // still reset below.
            if (modoForm == Modo.Nuevo)
            {

                objAreasBL.InsertarAreas(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);

            }
            if (modoForm == Modo.Editar)
            {

                objAreasBL.ActualizarAreas(LeerEntidad());
                Mensaje.MessageBox(Constantes.TraerMensajeActualizacion(), this);

            }
            LimpiarControles();
            modoForm = Modo.Trabajo;
            CambiarVista();
            CargarData();

        }
        catch (Exception)
        {
            // On any failure, the form stays in its current mode with the values the user entered.
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }

    }
    private void LimpiarControles()
    {
        txt_Codigo.Text = string.Empty;
        txt_Descripcion.Text = string.Empty;
        ddl_Modulos.SelectedIndex = -1;
    }
    /// <summary>
    /// Returns to the grid without clearing the fields.
    /// </summary>
    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Trabajo;
        CambiarVista();
    }
    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Cell 1 holds the code, cell 2 the description and cell 3 the gerencia id, which
        // gvw_Datos_RowCreated hides.
        txt_Codigo.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        txt_Descripcion.Text = gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[2].Text;
        // If the id is not in the list, the dropdown keeps its previous selection.
        if (ddl_Modulos.Items.FindByValue(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text) != null)
        {
            // DropDownList throws when more than one item is selected, so the old selection is
            // cleared first.
            ddl_Modulos.SelectedIndex = -1;
            ddl_Modulos.Items.FindByValue(gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[3].Text).Selected = true;
        }
        modoForm = Modo.Editar;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;

    }
    #endregion
    /// <summary>
    /// Metodo que oculta una columna del grid
    /// </summary>

    public void gvw_Datos_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow || e.Row.RowType == DataControlRowType.Header)
        {
            // Column 3 is hidden with CSS rather than removed, so it is still rendered and its
            // text can be read on selection.
            e.Row.Cells[3].Style.Add(HtmlTextWriterStyle.Display, "none");
        }


    }
    private void ActualizarData()
    {
        // Jumps back to the first page so the reloaded list is not on a page that may no longer
        // exist.
        gvw_Datos.PageIndex = 0;
        CargarData();
        gvw_Datos.UpdateAfterCallBack = true;
    }
    protected void btn_Editar_Click(object sender, EventArgs e)
    {
        ActualizarData();
    }
    protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        int codigo = Convert.ToInt32(txt_Codigo.Text);
        try
        {
            objAreasBL.EliminarAreas(codigo);
            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
            modoForm = Modo.Trabajo;
            CambiarVista();
            ActualizarData();
        }
        catch (Exception)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Only the rows on the current grid page are visited.
        for (int i = 0; i < gvw_Datos.Rows.Count; i++)
        {

            System.Web.UI.WebControls.CheckBox ch = (System.Web.UI.WebControls.CheckBox)gvw_Datos.Rows[i].Cells[5].Controls[1];
            if (ch.Checked)
            {
                try
                {
                    // A result of -1 shows a message and the loop goes on to the next checked row.
                    if (objAreasBL.EliminarAreas(Convert.ToInt32(gvw_Datos.Rows[i].Cells[1].Text)).Equals(-1))
                        Mensaje.MessageBox("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo", this);
                }
                catch (Exception)
                {
                    Mensaje.MessageBox("Este registro tiene asociado indices, eliminelos y vuelva a intentarlo", this);
                    // An exception stops the loop, so later checked rows are left alone and the
                    // grid is not reloaded.
                    return;

                }
            }
        }

        CargarData();
    }


}
