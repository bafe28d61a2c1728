using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUnidadMedida
    {
        IEnumerable<UnidadMedida> catalogo(bool esCombo);
        int entityAdd(UnidadMedida unidadMedida, TipoConexion tipoConexion);
    }
}
