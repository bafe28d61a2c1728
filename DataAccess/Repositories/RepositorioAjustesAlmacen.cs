using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Cada movimiento es una fila de AjustesAlmacen (concepto e id del documento que lo origina, sucursal, producto
    /// y cantidad con signo: positiva entra, negativa sale) y mueve la existencia de su sucursal en la tabla Existencia.
    /// </summary>
    public class RepositorioAjustesAlmacen : RepositorioBase, IRepositorioAjustesAlmacen
    {
        /// <summary>
        /// Branch of the logged-in user, or 0 when none is selected; lines defaulting to it then go
        /// to branch 0.
        /// </summary>
        static long sucursalActual => UsuarioLoginCache.sucursalActual?.idSucursal ?? 0;

        /// <summary>
        /// Builds one stock line; idUniforme 0 means a product, any other value a uniform (see
        /// entityAdd).
        /// </summary>
        static AjustesAlmacen linea(long idSucursal, long idProducto, double cantidad, long idUniforme = 0)
        {
            return new AjustesAlmacen { idSucursal = idSucursal, idProducto = idProducto, cantidad = cantidad, idUniforme = idUniforme };
        }

        public long entityAdd(AjustesAlmacen ajustesAlmacen, TipoConexion tipoConexion)
        {
            // Keeps a creator the caller already set; otherwise the logged user is used.
            ajustesAlmacen.usuarioCreacion = ajustesAlmacen.usuarioCreacion ?? UsuarioLoginCache.username;
            ajustesAlmacen.fechaCreacion = DateTime.Now;
            // Uniform lines move ExistenciaUniforme keyed by idUniforme; product lines move
            // Existencia keyed by idProducto.
            string tabla = ajustesAlmacen.idUniforme == 0 ? "Existencia" : "ExistenciaUniforme";
            string id = ajustesAlmacen.idUniforme == 0 ? "idProducto" : "idUniforme";
            // Upsert: the first movement for a branch and item creates the row with the quantity,
            // later ones add to it, and the resulting stock is stored on the line. Example: stock
            // 10 with cantidad -3 stores existencia 7. ON DUPLICATE KEY only adds when a unique
            // key covers idSucursal plus the item column; without it every move inserts a new row.
            ajustesAlmacen.existencia = primero<double>(
                "INSERT INTO " + tabla + " (idSucursal, " + id + ", existencia) VALUES (@idSucursal, @" + id + ", @cantidad) " +
                "ON DUPLICATE KEY UPDATE existencia = existencia + @cantidad; " +
                "SELECT existencia FROM " + tabla + " WHERE idSucursal = @idSucursal AND " + id + " = @" + id,
                new { ajustesAlmacen.idSucursal, ajustesAlmacen.idProducto, ajustesAlmacen.idUniforme, ajustesAlmacen.cantidad }, tipoConexion);
            // The stock row is changed before the movement row is inserted.
            return agregar(ajustesAlmacen, tipoConexion);
        }

        /// <summary>
        /// Stamps every line with the document's concepto and idOrigen and saves it; returns the
        /// line count, 0 for an empty sequence. A lazy Select is evaluated here, once.
        /// </summary>
        int mover(string concepto, long idOrigen, IEnumerable<AjustesAlmacen> lineas, TipoConexion tipoConexion)
        {
            int registros = 0;
            foreach (var movimiento in lineas)
            {
                movimiento.concepto = concepto;
                movimiento.idOrigen = idOrigen;
                entityAdd(movimiento, tipoConexion);
                registros++;
            }
            return registros;
        }

        /// <summary>
        /// Net quantity per branch and item still moved by a document; groups that cancel out,
        /// within 0.000001 to absorb double rounding, are dropped. Example: -5 then +5 leaves no
        /// group.
        /// </summary>
        List<AjustesAlmacen> neto(string concepto, long idOrigen, TipoConexion tipoConexion)
        {
            return leer<AjustesAlmacen>("SELECT idSucursal, idProducto, idUniforme, SUM(cantidad) AS cantidad FROM AjustesAlmacen " +
                "WHERE concepto = @concepto AND idOrigen = @idOrigen GROUP BY idSucursal, idProducto, idUniforme HAVING ABS(SUM(cantidad)) > 0.000001",
                new { concepto, idOrigen }, tipoConexion);
        }

        /// <summary>Deja en cero lo que el documento movió con movimientos contrarios.</summary>
        int revertir(string concepto, long idOrigen, TipoConexion tipoConexion)
        {
            // One opposite line per net group, so afterwards the document nets to zero; with
            // nothing outstanding it writes nothing and returns 0.
            return mover(concepto, idOrigen, neto(concepto, idOrigen, tipoConexion).Select(m => linea(m.idSucursal, m.idProducto, -m.cantidad, m.idUniforme)), tipoConexion);
        }

        /// <summary>
        /// Un documento sin movimientos vigentes los genera; uno que ya los tiene (cancelación) los revierte.
        /// Con reemplazar (modificación) revierte los vigentes y genera los nuevos.
        /// </summary>
        int alternar(string concepto, long idOrigen, IEnumerable<AjustesAlmacen> lineas, TipoConexion tipoConexion, bool reemplazar = false)
        {
            // Reversal runs first, so the net is read before any new line is written.
            int revertidos = revertir(concepto, idOrigen, tipoConexion);
            // Without reemplazar it toggles. Example: first save moves -2; second save reverts it
            // and returns 1; third moves -2 again. With reemplazar both steps run on every call.
            return revertidos > 0 && !reemplazar ? revertidos : revertidos + mover(concepto, idOrigen, lineas, tipoConexion);
        }

        /// <summary>Genera los movimientos del documento solo si aún no tiene.</summary>
        int unaVez(string concepto, long idOrigen, IEnumerable<AjustesAlmacen> lineas, TipoConexion tipoConexion)
        {
            // Counts every row, reversals included, so a document that was generated and later
            // reverted is never generated again.
            return primero<int>("SELECT COUNT(*) FROM AjustesAlmacen WHERE concepto = @concepto AND idOrigen = @idOrigen",
                new { concepto, idOrigen }, tipoConexion) > 0 ? 0 : mover(concepto, idOrigen, lineas, tipoConexion);
        }

        /// <summary>
        /// Each item becomes a pair: out of the origin branch, into the destination. Example: 4
        /// units write -4 at origin and +4 at destination.
        /// </summary>
        int traspasar(string concepto, TraspasoDTO traspasoDTO, IEnumerable<(long idProducto, long idUniforme, double cantidad)> productos, TipoConexion tipoConexion, bool reemplazar = false)
        {
            return alternar(concepto, traspasoDTO.idTraspaso, productos.SelectMany(p => new[] {
                linea(traspasoDTO.idSucursalOrigen, p.idProducto, -p.cantidad, p.idUniforme),
                linea(traspasoDTO.idSucursalDestino, p.idProducto, p.cantidad, p.idUniforme) }).ToList(), tipoConexion, reemplazar);
        }

        public int guardarMovimientosAdquisicion(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            return unaVez("ADQUISICION", adquisicionEmpleado.idAdquisicionEmpleado,
                adquisicionEmpleado.productosAlmacen.Select(p => linea(sucursalActual, p.idProducto, -p.cantidad)), tipoConexion);
        }

        /// <summary>Ajuste por conteo: ajustesAlmacen.existencia es la existencia contada; el movimiento es la diferencia.</summary>
        public int guardarMovimientosAjustesAlmacen(AjustesAlmacen ajustesAlmacen, TipoConexion tipoConexion)
        {
            // Counted stock minus recorded stock, read before entityAdd changes it. Example:
            // counted 8, recorded 10, moves -2. A branch with no row counts as 0.
            ajustesAlmacen.cantidad = ajustesAlmacen.existencia - primero<double>(
                "SELECT COALESCE(SUM(existencia), 0) FROM Existencia WHERE idSucursal = @idSucursal AND idProducto = @idProducto",
                new { ajustesAlmacen.idSucursal, ajustesAlmacen.idProducto }, tipoConexion);
            // Keeps a concepto the caller already set.
            ajustesAlmacen.concepto = ajustesAlmacen.concepto ?? "AJUSTE";
            return entityAdd(ajustesAlmacen, tipoConexion) > 0 ? 1 : 0;
        }

        public int guardarMovimientosConsumo(Consumo consumo, TipoConexion tipoConexion)
        {
            return unaVez("CONSUMO", consumo.idConsumo,
                consumo.productos.Select(p => linea(consumo.sucursal?.idSucursal ?? sucursalActual, p.idProducto, -p.cantidad)), tipoConexion);
        }

        public int guardarMovimientosContrarios(List<MovimientoContrarioDTO> movimientosContrarios, TipoConexion tipoConexion)
        {
            // Reverts each listed document by its concepto and idOrigen and adds up the lines
            // written; an empty list returns 0.
            return movimientosContrarios.Sum(m => revertir(m.concepto, m.idOrigen, tipoConexion));
        }

        public int guardarMovimientosDevolucion(Devolucion devolucion, TipoConexion tipoConexion)
        {
            return alternar("DEVOLUCION", devolucion.idDevolucion,
                devolucion.productos.Select(p => linea(sucursalActual, p.idProducto, p.cantidad)), tipoConexion);
        }

        /// <summary>El frente saca del almacén lo enviado una vez; devuelto, cancelado o no entregado lo regresa; reemplazado (ELIMINADO, aún sin id) regresa lo que sacaron los envíos que reemplaza.</summary>
        public int guardarMovimientosFrente(Envio envio, TipoEnvio tipoEnvio, TipoConexion tipoConexion)
        {
            // Both FlujoPedido.CANCELADO and FlujoPedido.Cancelado count as cancelled.
            bool regresa = tipoEnvio == TipoEnvio.Devolucion || tipoEnvio == TipoEnvio.ELIMINADO || envio.estatus == FlujoPedido.CANCELADO
                || envio.estatus == FlujoPedido.Cancelado || envio.estatus == FlujoPedido.NO_ENTREGADO;
            var lineas = envio.productosEnvio.Select(p => linea(sucursalActual, p.idProducto, regresa ? p.cantidadEnviar : -p.cantidadEnviar));
            if (!regresa)
                return unaVez("FRENTE", envio.idEnvio, lineas, tipoConexion);
            // A replaced shipment has no id yet, so every shipment with the same remision and tipo
            // is reverted instead.
            if (tipoEnvio == TipoEnvio.ELIMINADO)
                return leer<Envio>("SELECT idEnvio FROM Envio WHERE idRemision = @idRemision AND tipo = @tipo", new { envio.remision.idRemision, envio.tipo }, tipoConexion)
                    .Sum(e => revertir("FRENTE", e.idEnvio, tipoConexion));
            // A return with nothing left to revert writes its lines as an entry instead.
            int revertidos = revertir("FRENTE", envio.idEnvio, tipoConexion);
            return revertidos > 0 ? revertidos : mover("FRENTE", envio.idEnvio, lineas, tipoConexion);
        }

        public int guardarMovimientosMaterialDaniado(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            // Not guarded by unaVez: every call writes its lines, so two calls subtract twice.
            return mover("MATERIAL_DANIADO", materialDaniado.idMaterialDaniado,
                materialDaniado.productosMaterialDaniado.Select(p => linea(p.idSucursal, p.idProducto, -p.cantidadDaniada)), tipoConexion);
        }

        public int guardarMovimientosOrdenQuitarSurtido(Orden orden, TipoConexion tipoConexion)
        {
            return revertir("ORDEN", orden.idOrden, tipoConexion);
        }

        public int guardarMovimientosOrdenQuitarSurtidoUniforme(Orden orden, TipoConexion tipoConexion)
        {
            return revertir("ORDEN_UNIFORME", orden.idOrden, tipoConexion);
        }

        public int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion)
        {
            return surtir("ORDEN", orden, tipoConexion);
        }

        public int guardarMovimientosOrdenSurtidaUniforme(Orden orden, TipoConexion tipoConexion)
        {
            return surtir("ORDEN_UNIFORME", orden, tipoConexion);
        }

        int surtir(string concepto, Orden orden, TipoConexion tipoConexion)
        {
            // Writes cantidadSurtida as an entry on every call; the QuitarSurtido methods undo it
            // through revertir.
            return mover(concepto, orden.idOrden,
                orden.productos.Select(p => linea(orden.sucursal?.idSucursal ?? sucursalActual, p.idProducto, p.cantidadSurtida)), tipoConexion);
        }

        public int guardarMovimientosProduccion(Produccion produccion, TipoConexion tipoConexion)
        {
            return unaVez("PRODUCCION", produccion.idProduccion,
                new[] { linea(sucursalActual, produccion.idProducto, produccion.cantidad) }, tipoConexion);
        }

        public int guardarMovimientosRemision(RemisionDTO remisionDTO, IEnumerable<ProductoRemision> productosRemision, TipoConexion tipoConexion, bool vieneDeModificacion)
        {
            return alternar("REMISION", remisionDTO.idRemision,
                productosRemision.Select(p => linea(sucursalActual, p.idProducto, -p.cantidad)), tipoConexion, vieneDeModificacion);
        }

        public int guardarMovimientosRemisionNoEntregado(RemisionDTO remisionDTO, IEnumerable<ProductoEnvio> productosEnvio, TipoConexion tipoConexion, bool vieneDeModificacion)
        {
            // Uses the REMISION concepto, so a later alternar on the same remision nets these
            // entries together with its earlier exits.
            return mover("REMISION", remisionDTO.idRemision,
                productosEnvio.Select(p => linea(sucursalActual, p.idProducto, p.cantidadEnviar)), tipoConexion);
        }

        public int guardarMovimientosTicket(TicketDTO ticketDTO, IEnumerable<ProductoTicket> productosTicket)
        {
            // Always uses the LOCAL connection.
            return alternar("TICKET", ticketDTO.idTicket,
                productosTicket.Select(p => linea(sucursalActual, p.idProducto, -p.cantidad)), TipoConexion.LOCAL);
        }

        /// <summary>Cancelado el traspaso, solo revierte lo que movió; vigente, reemplaza sus movimientos.</summary>
        public int guardarMovimientosTraspaso(TraspasoDTO traspasoDTO, IEnumerable<ProductoTraspaso> productoTraspaso, TipoConexion tipoConexion)
        {
            // The cancelled state is read from the Traspaso table, not from traspasoDTO.
            if (primero<int>("SELECT COUNT(*) FROM Traspaso WHERE idTraspaso = @idTraspaso AND estatus = @cancelado",
                new { traspasoDTO.idTraspaso, cancelado = (int)FlujoPedido.Cancelado }, tipoConexion) > 0)
                return revertir("TRASPASO", traspasoDTO.idTraspaso, tipoConexion);
            // Product transfers use idUniforme 0; with reemplazar each save reverts the previous
            // movements and writes the current list.
            return traspasar("TRASPASO", traspasoDTO, productoTraspaso.Select(p => (p.idProducto, 0L, p.cantidad)), tipoConexion, true);
        }

        public int guardarMovimientosTraspasoUniforme(TraspasoDTO traspasoDTO, IEnumerable<UniformeTraspaso> productoTraspaso, TipoConexion tipoConexion)
        {
            // Uniform transfers use idProducto 0 and no reemplazar, so a second save only reverts.
            return traspasar("TRASPASO_UNIFORME", traspasoDTO, productoTraspaso.Select(p => (0L, p.idUniforme, p.cantidad)), tipoConexion);
        }

        public int guardarMovimientosUsoInterno(UsoInterno usoInterno)
        {
            return alternar("USO_INTERNO", usoInterno.idUsoInterno,
                usoInterno.productosAlmacen.Select(p => linea(usoInterno.idSucursal, p.idProducto, -p.cantidad)), TipoConexion.LOCAL);
        }

        public int guardarMovimientosVale(Vale vale, TipoConexion tipoConexion)
        {
            return unaVez("VALE", vale.idVale, vale.productosAlmacen.Select(p => linea(sucursalActual, p.idProducto, -p.cantidad)), tipoConexion);
        }
    }
}
