/*
 * Reads cities, either all of them or those of one state, fetches a city by id, and saves a city.
 * It chooses insert or update by whether idCiudad is 0. Only the save uses the inherited
 * tipoConexion; the reads pass none.
 */
namespace Domain.Models
{
    using Common.Entities;
    using DataAccess.Contracts;
    using DataAccess.Repositories;
    using System.Collections.Generic;

    public class CiudadModelo : ModoConexion
    {
        private IRepositorioCiudad repositorioCiudad;

        public CiudadModelo()
        {
            repositorioCiudad = new RepositorioCiudad();
        }
        public IEnumerable<Ciudad> catalogo()
        {
            return repositorioCiudad.catalogo();
        }
        public IEnumerable<Ciudad> catalogo(int idEstado, bool esCombo)
        {
            return repositorioCiudad.catalogo(idEstado, esCombo);
        }
        public int guardar(Ciudad ciudad)
        {
            int idCiudad = 0;
            // For example, idCiudad 0 inserts and idCiudad 7 updates.
            if (ciudad.idCiudad == 0)
            {
                // The repository's long result is cast to int.
                idCiudad = (int)repositorioCiudad.entityAdd(ciudad, this.tipoConexion);
            }
            else
            {
                idCiudad = (int)repositorioCiudad.entityUpdate(ciudad, this.tipoConexion);
            }
            return idCiudad;
        }
        public Ciudad ciudadPorId(int idCiudad)
        {
            return repositorioCiudad.ciudadPorId(idCiudad);
        }
    }
}
