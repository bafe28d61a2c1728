/*
 * Contract for units of measure: a catalog read that can be shaped for a combo box, plus add and
 * update on a chosen connection; the catalog read takes no connection.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUnidadMedida
    {
        IEnumerable<UnidadMedida> catalogo(bool esCombo);
        long entityAdd(UnidadMedida unidadMedida, TipoConexion tipoConexion);
        long entityUpdate(UnidadMedida unidadMedida, TipoConexion tipoConexion);
    }
}
