using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioLinea
    {
        IEnumerable<Linea> catalogo(bool esCombo);
        int entityAdd(Linea linea, TipoConexion tipoConexion);
        IEnumerable<Linea> entityList();
        int entityUpdate(Linea linea, TipoConexion tipoConexion);
    }
}
