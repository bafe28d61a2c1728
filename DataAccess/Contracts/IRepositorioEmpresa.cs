using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioEmpresa
    {
        IEnumerable<Empresa> catalogo(bool esCombo);
        int entityAdd(Empresa empresa, TipoConexion tipoConexion);
        IEnumerable<Empresa> entityList();
        int entityUpdate(Empresa empresa, TipoConexion tipoConexion);
    }
}
