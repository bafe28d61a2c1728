using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioSublinea
    {
        IEnumerable<Sublinea> catalogo(bool esCombo);
        int entityAdd(Sublinea sublinea, TipoConexion tipoConexion);
        IEnumerable<Sublinea> entityList();
        int entityUpdate(Sublinea sublinea, TipoConexion tipoConexion);
    }
}
