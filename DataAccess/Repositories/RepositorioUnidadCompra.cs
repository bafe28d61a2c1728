/*
 * UnidadCompra catalogue access: a combo query from ConsultaCombo, plus insert and update through
 * the base helpers, each write on the connection given.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioUnidadCompra : RepositorioBase, IRepositorioUnidadCompra
    {
        public IEnumerable<UnidadCompra> catalogo(bool esCombo)
        {
            // esCombo is passed to the shared combo query rather than handled here.
            return leer<UnidadCompra>(ConsultaCombo.sql("UnidadCompra"), new { esCombo });
        }

        public long entityAdd(UnidadCompra unidadCompra, TipoConexion tipoConexion)
        {
            return agregar(unidadCompra, tipoConexion);
        }

        public long entityUpdate(UnidadCompra unidadCompra, TipoConexion tipoConexion)
        {
            return actualizar(unidadCompra, tipoConexion);
        }
    }
}
