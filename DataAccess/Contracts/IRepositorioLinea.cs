/*
 * Declares the Linea repository: catalogo and entityList read without a TipoConexion, and add and
 * update return a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioLinea
    {
        IEnumerable<Linea> catalogo(bool esCombo);
        long entityAdd(Linea linea, TipoConexion tipoConexion);
        IEnumerable<Linea> entityList();
        long entityUpdate(Linea linea, TipoConexion tipoConexion);
    }
}
