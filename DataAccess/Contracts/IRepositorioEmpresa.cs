/*
 * Declares the Empresa repository: catalogo and entityList read without a TipoConexion, and add
 * and update return a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioEmpresa
    {
        IEnumerable<Empresa> catalogo(bool esCombo);
        long entityAdd(Empresa empresa, TipoConexion tipoConexion);
        IEnumerable<Empresa> entityList();
        long entityUpdate(Empresa empresa, TipoConexion tipoConexion);
    }
}
