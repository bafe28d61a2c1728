using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUnidadCompra
    {
        IEnumerable<UnidadCompra> catalogo(bool esCombo);
        int entityAdd(UnidadCompra unidadCompra, TipoConexion tipoConexion);
        int entityUpdate(UnidadCompra unidadCompra, TipoConexion tipoConexion);
    }
}
