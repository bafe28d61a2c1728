/*
 * Defines access to Sublinea records. catalogo and entityList take no TipoConexion, while
 * entityAdd and entityUpdate take one and return a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioSublinea
    {
        IEnumerable<Sublinea> catalogo(bool esCombo);
        long entityAdd(Sublinea sublinea, TipoConexion tipoConexion);
        IEnumerable<Sublinea> entityList();
        long entityUpdate(Sublinea sublinea, TipoConexion tipoConexion);
    }
}
