/*
 * Defines access to Puesto records. catalogo and entityList take no TipoConexion, while entityAdd
 * and entityUpdate do.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPuesto
    {
        IEnumerable<Puesto> catalogo(bool esCombo);
        long entityAdd(Puesto puesto, TipoConexion tipoConexion);
        IEnumerable<Puesto> entityList();
        long entityUpdate(Puesto puesto, TipoConexion tipoConexion);
    }
}
