/*
 * Reads and changes the Usuarios table through Datos, and Login_Form uses it to sign users in.
 */
using System.Collections.Generic;
using System.Linq;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class UsuariosBL
    {
        public Usuarios TraerUsuarios(int idUsuario)
        {
            // The list is empty when no row has that id, so FirstOrDefault returns null.
            return Datos.Listar<Usuarios>("SELECT * FROM Usuarios WHERE IdUsuario = @p0", idUsuario).FirstOrDefault();
        }

        public List<Usuarios> ListarUsuarios()
        {
            // Only rows with Activo = 1 are returned. Login_Form searches this list, so an
            // inactive user cannot sign in.
            return Datos.Listar<Usuarios>("SELECT * FROM Usuarios WHERE Activo = 1 ORDER BY IdUsuario");
        }

        public List<Usuarios> ListarTodosUsuarios()
        {
            // Also returns inactive users.
            return Datos.Listar<Usuarios>("SELECT * FROM Usuarios ORDER BY IdUsuario");
        }

        public int InsertarUsuarios(Usuarios obj)
        {
            return Datos.Ejecutar("INSERT INTO Usuarios (Usuario, Password, Nombre, Email, UsuarioDirectorioActivo, Activo, Externo, IdArea, IdRol, IdArchivo) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                obj.Usuario, obj.Password, obj.Nombre, obj.Email, obj.UsuarioDirectorioActivo, obj.Activo, obj.Externo, obj.IdArea, obj.IdRol, obj.IdArchivo);
        }

        public int ActualizarUsuarios(Usuarios obj)
        {
            // Writes every column, Password included. Callers must pass a complete object, such as
            // one from TraerUsuarios, or null and 0 fields overwrite the stored values.
            return Datos.Ejecutar("UPDATE Usuarios SET Usuario = @p0, Password = @p1, Nombre = @p2, Email = @p3, UsuarioDirectorioActivo = @p4, Activo = @p5, Externo = @p6, IdArea = @p7, IdRol = @p8, IdArchivo = @p9 WHERE IdUsuario = @p10",
                obj.Usuario, obj.Password, obj.Nombre, obj.Email, obj.UsuarioDirectorioActivo, obj.Activo, obj.Externo, obj.IdArea, obj.IdRol, obj.IdArchivo, obj.IdUsuario);
        }

        public int EliminarUsuarios(int idUsuario)
        {
            // Returns 0 when no user has that id.
            return Datos.Ejecutar("DELETE FROM Usuarios WHERE IdUsuario = @p0", idUsuario);
        }
    }
}
