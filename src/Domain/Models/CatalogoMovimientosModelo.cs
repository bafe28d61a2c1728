using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    /// <summary>
    /// Model over the movement catalog. It inherits tipoConexion from ModoConexion, but neither
    /// query here passes it to the repository.
    /// </summary>
    public class CatalogoMovimientosModelo : ModoConexion
    {
        IRepositorioCatalogoMovimientos repositorioCatalogoMovimientos;
        /// <summary>
        /// Constructor
        /// </summary>
        public CatalogoMovimientosModelo()
        {
            repositorioCatalogoMovimientos = new RepositorioCatalogoMovimientos();
        }

        ///<summary>
        ///Método que devuelve la lista del catalogo de catalogoMovimientoss
        ///</summary>
        public IEnumerable<CatalogoMovimientos> catalogo()
        {
            return repositorioCatalogoMovimientos.entityList();
        }
        /// <summary>
        /// Metodo que me busca los catalogos de movimientos del tipo especificado.
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public IEnumerable<CatalogoMovimientos> catalogo(TipoAjuste tipo)
        {
            // Filtering by adjustment type happens in the repository. The parameterless overload
            // returns the whole catalog instead.
            return repositorioCatalogoMovimientos.catalogo(tipo);
        }
    }
}
