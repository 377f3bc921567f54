/*
 * Lists all Gerencia rows ordered by IdGerencia through the internal Datos helper, which this
 * class reaches despite its different namespace.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;

namespace Caltavan.SGCPD.BL
{
    public class GerenciaBL
    {
        public List<Gerencia> ListarGerencia()
        {
            return Datos.Listar<Gerencia>("SELECT * FROM Gerencia ORDER BY IdGerencia");
        }
    }
}
