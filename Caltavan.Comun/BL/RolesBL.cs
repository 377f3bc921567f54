/*
 * Reads and changes the Roles table through Datos.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class RolesBL
    {
        public List<Roles> ListarRoles()
        {
            return Datos.Listar<Roles>("SELECT * FROM Roles ORDER BY IdRol");
        }

        public int InsertarRoles(Roles obj)
        {
            // Aplicacion is set only here.
            return Datos.Ejecutar("INSERT INTO Roles (Descripcion, Activo, Aplicacion) VALUES (@p0, @p1, @p2)", obj.Descripcion, obj.Activo, obj.Aplicacion);
        }

        public int ActualizarRoles(Roles obj)
        {
            // Aplicacion is left out, so it keeps the value given at insert.
            return Datos.Ejecutar("UPDATE Roles SET Descripcion = @p0, Activo = @p1 WHERE IdRol = @p2", obj.Descripcion, obj.Activo, obj.IdRol);
        }

        public int EliminarRoles(int idRol)
        {
            return Datos.Ejecutar("DELETE FROM Roles WHERE IdRol = @p0", idRol);
        }
    }
}
