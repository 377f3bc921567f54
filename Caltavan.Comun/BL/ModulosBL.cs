/*
 * Reads and changes the Modulos table through Datos. The Descripcion stored here is the page name
 * that ValidarUsuarioAcceso compares against.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class ModulosBL
    {
        public List<Modulos> ListarModulos()
        {
            return Datos.Listar<Modulos>("SELECT * FROM Modulos ORDER BY Id");
        }

        public int InsertarModulos(Modulos obj)
        {
            return Datos.Ejecutar("INSERT INTO Modulos (Descripcion) VALUES (@p0)", obj.Descripcion);
        }

        public int ActualizarModulos(Modulos obj)
        {
            // Returns 0 when no module has that Id.
            return Datos.Ejecutar("UPDATE Modulos SET Descripcion = @p0 WHERE Id = @p1", obj.Descripcion, obj.Id);
        }

        public int EliminarModulos(int id)
        {
            return Datos.Ejecutar("DELETE FROM Modulos WHERE Id = @p0", id);
        }
    }
}
