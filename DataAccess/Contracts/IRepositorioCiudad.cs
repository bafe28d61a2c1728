/*
 * Declares the Ciudad repository. The catalogo overloads and ciudadPorId take no TipoConexion, and
 * the catalogo overload that narrows by idEstado also takes an esCombo flag. Add and update return
 * a long.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCiudad
    {
        IEnumerable<Ciudad> catalogo();
        IEnumerable<Ciudad> catalogo(long idEstado, bool esCombo);
        Ciudad ciudadPorId(long idCiudad);
        long entityAdd(Ciudad ciudad, TipoConexion tipoConexion);
        long entityUpdate(Ciudad ciudad, TipoConexion tipoConexion);
    }
}
