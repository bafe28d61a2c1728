using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMunicipio
    {
        IEnumerable<CatalogoMunicipio> catalogo();
        IEnumerable<CatalogoMunicipio> catalogo(int idEstado, bool esCombo);
        int entityAdd(Municipio municipio, TipoConexion tipoConexion);
        int entityUpdate(Municipio municipio, TipoConexion tipoConexion);
        Municipio municipioPorId(int idMunicipio);
    }
}
