/*
 * Defines reading and writing of Municipio records; entityAdd and entityUpdate take a
 * TipoConexion, while both catalogo overloads and municipioPorId take none.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMunicipio
    {
        IEnumerable<CatalogoMunicipio> catalogo();
        IEnumerable<CatalogoMunicipio> catalogo(long idEstado, bool esCombo);
        long entityAdd(Municipio municipio, TipoConexion tipoConexion);
        long entityUpdate(Municipio municipio, TipoConexion tipoConexion);
        Municipio municipioPorId(long idMunicipio);
    }
}
