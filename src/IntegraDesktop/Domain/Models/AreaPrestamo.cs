/*
 * Saves a loan by always inserting it through a loan repository created in the constructor, using
 * the connection type inherited from ModoConexion.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class AreaPrestamo : ModoConexion
    {
        private IRepositorioPrestamo repositorioPrestamo;

        public AreaPrestamo()
        {
            repositorioPrestamo = new RepositorioPrestamo();
        }
        /// <summary>
        /// Unlike an add-or-update save, no idPrestamo check is made; entityAdd's returned id is
        /// passed straight back.
        /// </summary>
        public long guardar(Prestamo prestamo)
        {
            return repositorioPrestamo.entityAdd(prestamo, tipoConexion);
        }
    }
}
