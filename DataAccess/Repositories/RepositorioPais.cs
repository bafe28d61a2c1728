/*
 * Lists countries, optionally headed by a placeholder row.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioPais : RepositorioBase, IRepositorioPais
    {
        public IEnumerable<Pais> catalogo(bool esCombo, string nacionalidad)
        {
            // When esCombo is true an extra row with id 0 is added, using nacionalidad as both its
            // description and nationality.
            return leer<Pais>("SELECT 0 AS idPais, @nacionalidad AS descripcion, @nacionalidad AS nacionalidad FROM DUAL WHERE @esCombo " +
                "UNION ALL SELECT idPais, descripcion, nacionalidad FROM Pais ORDER BY idPais", new { esCombo, nacionalidad });
        }
    }
}
