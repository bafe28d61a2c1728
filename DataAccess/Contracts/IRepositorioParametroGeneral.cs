/*
 * Defines access to ParametroGeneral records. Only entityUpdate takes a TipoConexion, and
 * parametrosActivos returns plain strings.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioParametroGeneral
    {
        IEnumerable<ParametroGeneral> entityList();
        long entityUpdate(ParametroGeneral parametroGeneral, TipoConexion tipoConexion);
        List<string> parametrosActivos();
    }
}
