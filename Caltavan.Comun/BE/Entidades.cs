/*
 * Defines the row shapes that Datos.Listar fills by copying each result column into the property
 * with the same name. The BL classes pass their values as @p parameters when inserting or
 * updating.
 */
namespace Caltavan.Comun.BE
{
    /// <summary>
    /// Gerencia receives the joined Gerencia.Descripcion, aliased in ListarAreas. InsertarAreas and
    /// ActualizarAreas never write it back.
    /// </summary>
    public class Areas
    {
        public int IdArea { get; set; }
        public string Descripcion { get; set; }
        public int IdGerencia { get; set; }
        public string Gerencia { get; set; }
    }

    public class Gerencia
    {
        public int IdGerencia { get; set; }
        public string Descripcion { get; set; }
    }

    public class MaeArchivo
    {
        public int IdArchivo { get; set; }
        public string Descripcion { get; set; }
        public int IdArea { get; set; }
    }

    /// <summary>
    /// ListarUsuarios keeps only rows with Activo set, so only active users can sign in. IdRol
    /// decides which modules ValidarUsuarioAcceso lets the user open.
    /// </summary>
    public class Usuarios
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string Password { get; set; }
        public string Nombre { get; set; }
        public string Email { get; set; }
        public string UsuarioDirectorioActivo { get; set; }
        public bool Activo { get; set; }
        public bool Externo { get; set; }
        public int IdArea { get; set; }
        public int IdRol { get; set; }
        public int IdArchivo { get; set; }
    }

    public class Roles
    {
        public int IdRol { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
        public string Aplicacion { get; set; }
    }

    public class Modulos
    {
        public int Id { get; set; }
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Modulo and Rol come from the joins in ListarModulosRoles. ValidarUsuarioAcceso compares
    /// Modulo with the page name, and ActualizarModulosRoles writes Rol into Roles.
    /// </summary>
    public class ModulosRoles
    {
        public int Id { get; set; }
        public int IdRol { get; set; }
        public int IdModulo { get; set; }
        public string Modulo { get; set; }
        public string Rol { get; set; }
    }
}
