/*
 * Exercises the area maintenance page end to end as admin: creating, editing, cancelling and
 * deleting an area, refusing an unchosen gerencia, and a batch delete that meets areas with files
 * or users. The cases depend on existing rows such as Archivo Central at index 0 and Sistemas at
 * index 1.
 */
using Xunit;

namespace Intranet.Tests
{
    public class AreasTests
    {
        [Fact]
        public void NuevaAreaSeEditaYSeElimina()
        {
            Navegador navegador = Navegador.Admin("Maestros/Areas_Form.aspx");
            Assert.Contains("Parametros > Areas", navegador.Html);
            // Row 0 of the existing data belongs to Gerencia de Operaciones.
            Assert.Contains("Gerencia de Operaciones", navegador.Filas()[0]);

            navegador.Pulsar("btn_Nuevo");
            // The <Seleccione> placeholder arrives HTML-encoded in the option text.
            Assert.Contains("&lt;Seleccione&gt;", navegador.Html);
            // Etiqueta returns "" when no element named btn_Eliminar is rendered, so a new area
            // offers no delete.
            Assert.Equal("", navegador.Etiqueta("btn_Eliminar"));
            // ddl_Modulos holds the gerencia id here. Value 1 is Gerencia General, as the next
            // check on cell [4] shows.
            navegador.Pulsar("btn_Aceptar", ("txt_Descripcion", "Contabilidad"), ("ddl_Modulos", "1"));
            Assert.True(navegador.Alerta("Los datos se registraron correctamente"));
            Assert.Equal("Gerencia General", navegador.Filas()[navegador.Fila("Contabilidad")][4]);

            navegador.Clic(navegador.Fila("Contabilidad"), "Seleccionar");
            Assert.Equal("Contabilidad", navegador.Valor("txt_Descripcion"));
            Assert.Equal("1", navegador.Valor("ddl_Modulos"));
            Assert.NotEqual("", navegador.Etiqueta("btn_Eliminar"));
            navegador.Pulsar("btn_Aceptar", ("txt_Descripcion", "Contabilidad General"), ("ddl_Modulos", "2"));
            Assert.True(navegador.Alerta("Los datos se actualizaron correctamente"));
            Assert.Equal("Gerencia de Operaciones", navegador.Filas()[navegador.Fila("Contabilidad General")][4]);

            navegador.Clic(navegador.Fila("Contabilidad General"), "Seleccionar");
            navegador.Pulsar("btn_cancelar");
            // Cancel leaves the earlier rename in place, so no row still reads "Contabilidad".
            Assert.Equal(-1, navegador.Fila("Contabilidad"));
            navegador.Clic(navegador.Fila("Contabilidad General"), "Seleccionar");
            navegador.Pulsar("btn_Eliminar");
            Assert.True(navegador.Alerta("Los datos se eliminaron correctamente"));
            Assert.Equal(-1, navegador.Fila("Contabilidad General"));
        }

        [Fact]
        public void GerenciaSinElegirNoGuarda()
        {
            Navegador navegador = Navegador.Admin("Maestros/Areas_Form.aspx").Pulsar("btn_Nuevo");
            // The empty value is the placeholder, so the insert fails and the generic error alert
            // shows.
            navegador.Pulsar("btn_Aceptar", ("txt_Descripcion", "Sin Gerencia"), ("ddl_Modulos", ""));

            Assert.True(navegador.Alerta("Ocurrió un error, vuelva a intentarlo"));
            // Reloads in a new session to confirm nothing was stored.
            Assert.Equal(-1, Navegador.Admin("Maestros/Areas_Form.aspx").Fila("Sin Gerencia"));
        }

        [Fact]
        public void EliminarMarcadosRespetaArchivosYUsuarios()
        {
            Navegador navegador = Navegador.Admin("Maestros/Areas_Form.aspx").Pulsar("btn_Nuevo");
            navegador.Pulsar("btn_Aceptar", ("txt_Descripcion", "Temporal"), ("ddl_Modulos", "1"));
            int temporal = navegador.Fila("Temporal");

            // Grid rows post as ctl02 upward, so data row n is gvw_Datos$ctl{n+2}. For example,
            // row 0 is ctl02 and a Temporal at row 5 would be ctl07.
            navegador.Pulsar("btn_Delete", ("gvw_Datos$ctl02$chkEliminar", "on"), ($"gvw_Datos$ctl{temporal + 2:00}$chkEliminar", "on"));
            Assert.True(navegador.Alerta("Este registro tiene asociado documentos, eliminelos y vuelva a intentarlo"));
            Assert.Equal(-1, navegador.Fila("Temporal"));
            // Archivo Central has files, so EliminarAreas returns -1 for it and it stays at row 0,
            // while Temporal is removed.
            Assert.Equal(0, navegador.Fila("Archivo Central"));

            navegador.Pulsar("btn_Delete", ("gvw_Datos$ctl03$chkEliminar", "on"));
            // Sistemas has no files, so the DELETE runs and is rejected, as for an area whose
            // users remain. The "indices" alert shows and the row stays at index 1.
            Assert.True(navegador.Alerta("Este registro tiene asociado indices, eliminelos y vuelva a intentarlo"));
            Assert.Equal(1, Navegador.Admin("Maestros/Areas_Form.aspx").Fila("Sistemas"));
        }
    }
}
