/*
 * Declares a read-only contract for CatalogoMovimientos: one query filtered by TipoAjuste and one
 * unfiltered list, neither taking a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCatalogoMovimientos
    {
        IEnumerable<CatalogoMovimientos> catalogo(TipoAjuste tipo);
        IEnumerable<CatalogoMovimientos> entityList();
    }
}
