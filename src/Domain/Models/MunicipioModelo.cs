/*
 * Thin domain wrapper over the municipality repository: catalog and lookup calls pass through, and
 * guardar picks insert or update from the id.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Catalogs;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class MunicipioModelo : ModoConexion
    {

        private IRepositorioMunicipio repositorioMunicipio;

        public MunicipioModelo()
        {
            repositorioMunicipio = new RepositorioMunicipio();
        }

        public IEnumerable<CatalogoMunicipio> catalogo()
        { 
            return repositorioMunicipio.catalogo(); 
        }

        public IEnumerable<CatalogoMunicipio> catalogo(int idEstado, bool esCombo)
        {
            return repositorioMunicipio.catalogo(idEstado, esCombo);
        }

        /// <summary>
        /// An idMunicipio of 0 means insert; the long result of either repository call is narrowed
        /// to int, and no internet copy or movement record is written.
        /// </summary>
        public int guardar(Municipio municipio)
        {
            int _return = 0;
            if (municipio.idMunicipio == 0)
            {
                _return = (int)repositorioMunicipio.entityAdd(municipio, tipoConexion);
            }
            else
            {
                _return = (int)repositorioMunicipio.entityUpdate(municipio, tipoConexion);
            }
            return _return;
        }

        /// <summary>
        /// Unlike guardar, the lookup passes no connection type.
        /// </summary>
        public Municipio municipioPorId(int idMunicipio)
        {
            return repositorioMunicipio.municipioPorId(idMunicipio);
        }

    }
}
