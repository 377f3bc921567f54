using System.Collections.Generic;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class AreasBL
    {
        public List<Areas> ListarAreas()
        {
            return Datos.Listar<Areas>("SELECT a.IdArea, a.Descripcion, a.IdGerencia, g.Descripcion AS Gerencia FROM Areas a JOIN Gerencia g ON g.IdGerencia = a.IdGerencia ORDER BY a.IdArea");
        }

        public int InsertarAreas(Areas obj)
        {
            return Datos.Ejecutar("INSERT INTO Areas (Descripcion, IdGerencia) VALUES (@p0, @p1)", obj.Descripcion, obj.IdGerencia);
        }

        public int ActualizarAreas(Areas obj)
        {
            return Datos.Ejecutar("UPDATE Areas SET Descripcion = @p0, IdGerencia = @p1 WHERE IdArea = @p2", obj.Descripcion, obj.IdGerencia, obj.IdArea);
        }

        /// <summary>
        /// Devuelve -1 sin eliminar nada mientras el area tenga archivos; un usuario que aun
        /// pertenece al area hace que la base de datos rechace la eliminacion.
        /// </summary>
        public int EliminarAreas(int idArea)
        {
            if (Datos.Listar<MaeArchivo>("SELECT IdArchivo FROM MaeArchivo WHERE IdArea = @p0", idArea).Count > 0)
            {
                return -1;
            }
            return Datos.Ejecutar("DELETE FROM Areas WHERE IdArea = @p0", idArea);
        }
    }
}
