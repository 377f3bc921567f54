/*
 * Enumerates the modes Nuevo, Editar and Trabajo, which take the values 0, 1 and 2.
 */
namespace Caltavan.Comun
{
    public enum Modo
    {
        Nuevo,
        Editar,
        Trabajo
    }
}
