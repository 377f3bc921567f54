/*
 * Manages the links between roles and modules. Listing joins in both descriptions so the access
 * check can match a page by name.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class ModulosRolesBL
    {
        public List<ModulosRoles> ListarModulosRoles()
        {
            // The inner joins drop any link whose module or role row is missing.
            // ValidarUsuarioAcceso loads this whole list on each call.
            return Datos.Listar<ModulosRoles>("SELECT mr.Id, mr.IdRol, mr.IdModulo, m.Descripcion AS Modulo, r.Descripcion AS Rol FROM ModulosRoles mr JOIN Modulos m ON m.Id = mr.IdModulo JOIN Roles r ON r.IdRol = mr.IdRol ORDER BY mr.Id");
        }

        public int InsertarModulosRoles(ModulosRoles obj)
        {
            return Datos.Ejecutar("INSERT INTO ModulosRoles (IdRol, IdModulo) VALUES (@p0, @p1)", obj.IdRol, obj.IdModulo);
        }

        /// <summary>
        /// La pagina solo llena Id y Rol: guarda Rol como descripcion del perfil de la asignacion Id.
        /// </summary>
        public int ActualizarModulosRoles(ModulosRoles obj)
        {
            // The join goes through the role, so renaming via one assignment renames the role for
            // every assignment of that role and on the profile list too.
            return Datos.Ejecutar("UPDATE Roles r JOIN ModulosRoles mr ON mr.IdRol = r.IdRol SET r.Descripcion = @p0 WHERE mr.Id = @p1", obj.Rol, obj.Id);
        }

        public int EliminarModulosRoles(int id)
        {
            return Datos.Ejecutar("DELETE FROM ModulosRoles WHERE Id = @p0", id);
        }
    }
}
