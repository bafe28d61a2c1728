/*
 * Exposes the seal folder and branch structure queries and saves as a thin layer over the seal
 * repository that the constructor creates. Every method forwards its arguments unchanged and
 * returns the repository's result. None of them passes the inherited connection type, so the
 * repository chooses the connection.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class SelloModelo : ModoConexion
    {
        /// <summary>
        /// Created once per instance in the constructor, and every method routes through it.
        /// </summary>
        IRepositorioSello repositorioSello;

        public SelloModelo()
        {
            repositorioSello = new RepositorioSello();
        }

        /// <summary>
        /// Retorna lo que se va a mostrar en las carpetas
        /// La primera carpeta tendra el nivel principal
        /// </summary>
        public List<EstructuraCarpetas> obtenerEstructura(string nivelPadre)
        {
            return repositorioSello.obtenerEstructura(nivelPadre);
        }

        /// <summary>
        /// Returns whatever the repository hands back for the saved structure, with no check here
        /// on whether the structure is new or existing.
        /// </summary>
        public EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            return repositorioSello.guardarEstructuraSucursal(estructuraSucursal);
        }

        public List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal, string padre)
        {
            return repositorioSello.obtenerEstructuraSucursal(sucursal, padre); 
        }

        public EstructuraSucursal obtenerEstructuraSucursal(string codigo)
        {
            return repositorioSello.obtenerEstructuraSucursal(codigo); 
        }

        public List<EstructuraSucursal> filtroEstructuraSucursal(string filtro, string codigoPrincipal)
        {
            return repositorioSello.filtroEstructuraSucursal(filtro, codigoPrincipal); 
        }

    }
}
