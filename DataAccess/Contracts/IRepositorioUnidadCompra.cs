/*
 * Declares UnidadCompra storage: a catalog list, optionally shaped for a combo, plus insert and
 * update that each return a long id.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUnidadCompra
    {
        IEnumerable<UnidadCompra> catalogo(bool esCombo);
        long entityAdd(UnidadCompra unidadCompra, TipoConexion tipoConexion);
        long entityUpdate(UnidadCompra unidadCompra, TipoConexion tipoConexion);
    }
}
