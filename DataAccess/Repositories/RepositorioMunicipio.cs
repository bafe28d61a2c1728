/*
 * Catalog access for Municipio: an unfiltered list, a combo list per state, lookup by id, and
 * insert and update.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioMunicipio : RepositorioBase, IRepositorioMunicipio
    {
        public IEnumerable<CatalogoMunicipio> catalogo()
        {
            // Unfiltered: includes municipios of every state and every estatus.
            return leer<CatalogoMunicipio>("SELECT idMunicipio, descripcion FROM Municipio ORDER BY descripcion");
        }

        public IEnumerable<CatalogoMunicipio> catalogo(long idEstado, bool esCombo)
        {
            // Limited to the state and to estatus 1, unlike the parameterless catalogo.
            return leer<CatalogoMunicipio>(ConsultaCombo.sql("Municipio", "idEstado = @idEstado AND estatus = 1"), new { idEstado, esCombo });
        }

        public Municipio municipioPorId(long idMunicipio)
        {
            return leerPrimero<Municipio>("SELECT * FROM Municipio WHERE idMunicipio = @idMunicipio", new { idMunicipio });
        }

        public long entityAdd(Municipio municipio, TipoConexion tipoConexion)
        {
            return agregar(municipio, tipoConexion);
        }

        public long entityUpdate(Municipio municipio, TipoConexion tipoConexion)
        {
            return actualizar(municipio, tipoConexion);
        }
    }
}
