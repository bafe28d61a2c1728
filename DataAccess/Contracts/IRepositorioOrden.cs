/*
 * Defines saving, finding, supplying and cancelling of Orden records. guardar returns an OrdenDTO
 * and buscar takes one, so the result of a save can be passed back to find the order.
 * cancelarDescontinuar, listaOrdenSolicita and validarOrdenInternet take no TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioOrden
    {
        int actualizarPrecioNegociado(long idOrden, long idProducto, double precioCompraOrden, TipoConexion tipoConexion);
        Orden buscar(OrdenDTO ordenDTO, TipoConexion tipoConexion);
        long cancelarDescontinuar(Orden orden);
        OrdenDTO guardar(Orden orden, TipoConexion tipoConexion);
        List<SolicitaOrden> listaOrdenSolicita(long idSucursal);
        long quitarSurtido(Orden orden, TipoConexion tipoConexion);
        long surtirOrden(Orden orden, TipoConexion tipoConexion);
        long surtirProductosOrden(Orden orden, TipoConexion tipoConexion);
        bool validarOrdenInternet(long idOrden, long idSucursal);
    }
}
