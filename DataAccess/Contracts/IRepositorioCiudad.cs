using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCiudad
    {
        IEnumerable<Ciudad> catalogo();
        IEnumerable<Ciudad> catalogo(int idEstado, bool esCombo);
        Ciudad ciudadPorId(int idCiudad);
        int entityAdd(Ciudad ciudad, TipoConexion tipoConexion);
        int entityUpdate(Ciudad ciudad, TipoConexion tipoConexion);
    }
}
