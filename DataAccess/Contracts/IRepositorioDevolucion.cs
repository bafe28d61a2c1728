/*
 * Declares the Devolucion repository. guardar and cancelar take a Devolucion and return a
 * DevolucionDTO, buscar maps a DevolucionDTO back to a Devolucion, and the per-element queries
 * take an ElementoDevolucion with an id.
 */
using System.Data;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioDevolucion
    {
        Devolucion buscar(DevolucionDTO devolucionDTO, TipoConexion tipoConexion);
        long cambiarEstatusFinanciero(Devolucion devolucion, TipoConexion tipoConexion);
        DevolucionDTO cancelar(Devolucion devolucion, TipoConexion tipoConexion);
        /// <summary>
        /// Returns a DataTable for the element instead of a typed result.
        /// </summary>
        DataTable cantidadDevueltaProducto(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion);
        bool existeDevolucion(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion);
        DevolucionDTO guardar(Devolucion devolucion, TipoConexion tipoConexion);
    }
}
