/*
 * Lists all MaeArchivo rows ordered by IdArchivo. AreasBL.EliminarAreas reads the same table to
 * refuse deleting an area that still has files.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;

namespace Caltavan.SGCPD.BL
{
    public class MaeArchivoBL
    {
        public List<MaeArchivo> ListarMaeArchivo2()
        {
            return Datos.Listar<MaeArchivo>("SELECT * FROM MaeArchivo ORDER BY IdArchivo");
        }
    }
}
