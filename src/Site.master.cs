using System;

public partial class SiteMaster : System.Web.UI.MasterPage
{
    /// <summary>
    /// Muestra la ruta de la pagina; el texto llega ya codificado cuando hace falta.
    /// </summary>
    public void SetMapPath(string ruta)
    {
        lblRuta.Text = ruta;
    }
}
