/*
 * Declares Uniforme storage: a catalog list (optionally for a combo), insert and update returning
 * a long id, and single lookups by codigo or by id on a chosen connection.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUniformes
    {
        IEnumerable<Uniforme> catalogo(bool esCombo);
        long entityAdd(Uniforme uniforme, TipoConexion tipoConexion);
        long entityUpdate(Uniforme uniforme, TipoConexion tipoConexion);
        Uniforme uniformePorCodigo(string codigo, TipoConexion tipoConexion);
        Uniforme uniformePorId(long idUniforme, TipoConexion tipoConexion);
    }
}
