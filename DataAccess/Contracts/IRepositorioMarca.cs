using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMarca
    {
        IEnumerable<Marca> catalogo(bool esCombo);
        int entityAdd(Marca marca, TipoConexion tipoConexion);
        IEnumerable<Marca> entityList();
        int entityUpdate(Marca marca, TipoConexion tipoConexion);
    }
}
