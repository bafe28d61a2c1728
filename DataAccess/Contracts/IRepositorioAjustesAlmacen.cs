/*
 * Repository contract with one entityAdd returning long and nineteen guardarMovimientos methods
 * returning int, one per kind of source object, such as orders, remissions, tickets, transfers,
 * vales and returns. Most take a TipoConexion; guardarMovimientosTicket and
 * guardarMovimientosUsoInterno do not. Orders come in surtida and quitar-surtido forms, each with
 * a Uniforme variant.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioAjustesAlmacen
    {
        long entityAdd(AjustesAlmacen ajustesAlmacen, TipoConexion tipoConexion);
        int guardarMovimientosAdquisicion(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion);
        int guardarMovimientosAjustesAlmacen(AjustesAlmacen ajustesAlmacen, TipoConexion tipoConexion);
        int guardarMovimientosConsumo(Consumo consumo, TipoConexion tipoConexion);
        int guardarMovimientosContrarios(List<MovimientoContrarioDTO> movimientosContrarios, TipoConexion tipoConexion);
        int guardarMovimientosDevolucion(Devolucion devolucion, TipoConexion tipoConexion);
        /// <summary>
        /// Only method here that also takes a TipoEnvio besides the Envio itself.
        /// </summary>
        int guardarMovimientosFrente(Envio envio, TipoEnvio tipoEnvio, TipoConexion tipoConexion);
        int guardarMovimientosMaterialDaniado(MaterialDaniado materialDaniado, TipoConexion tipoConexion);
        int guardarMovimientosOrdenQuitarSurtido(Orden orden, TipoConexion tipoConexion);
        int guardarMovimientosOrdenQuitarSurtidoUniforme(Orden orden, TipoConexion tipoConexion);
        int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion);
        int guardarMovimientosOrdenSurtidaUniforme(Orden orden, TipoConexion tipoConexion);
        int guardarMovimientosProduccion(Produccion produccion, TipoConexion tipoConexion);
        /// <summary>
        /// Remission variants take the RemisionDTO header apart from its lines (ProductoRemision
        /// here, ProductoEnvio in the NoEntregado form) plus a vieneDeModificacion flag.
        /// </summary>
        int guardarMovimientosRemision(RemisionDTO remisionDTO, IEnumerable<ProductoRemision> productosRemision, TipoConexion tipoConexion, bool vieneDeModificacion);
        int guardarMovimientosRemisionNoEntregado(RemisionDTO remisionDTO, IEnumerable<ProductoEnvio> productosEnvio, TipoConexion tipoConexion, bool vieneDeModificacion);
        int guardarMovimientosTicket(TicketDTO ticketDTO, IEnumerable<ProductoTicket> productosTicket);
        int guardarMovimientosTraspaso(TraspasoDTO traspasoDTO, IEnumerable<ProductoTraspaso> productoTraspaso, TipoConexion tipoConexion);
        /// <summary>
        /// Same TraspasoDTO header as guardarMovimientosTraspaso, but with UniformeTraspaso lines
        /// instead of ProductoTraspaso.
        /// </summary>
        int guardarMovimientosTraspasoUniforme(TraspasoDTO traspasoDTO, IEnumerable<UniformeTraspaso> productoTraspaso, TipoConexion tipoConexion);
        int guardarMovimientosUsoInterno(UsoInterno usoInterno);
        int guardarMovimientosVale(Vale vale, TipoConexion tipoConexion);
    }
}
