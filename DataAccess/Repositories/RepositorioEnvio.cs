/*
 * Stores and queries shipments (Envio) tied to a remisión, together with their product lines in
 * ProductoEnvio. Writes go through guardarEnvio: it inserts the header, sets the destination
 * branch with a separate UPDATE, and then inserts the product lines. Reads go through leerEnvio,
 * which picks the newest matching shipment and attaches its products. Status changes go through
 * cambiarEstatus, which can require a prior status before it writes. Every public method takes a
 * TipoConexion and hands it to the base helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioEnvio : RepositorioBase, IRepositorioEnvio
    {
        /// <summary>
        /// Shared FROM clause. The inner JOIN means a shipment without a matching Remision row
        /// never appears in queries that use this clause.
        /// </summary>
        const string envioRemision = " FROM Envio e JOIN Remision r ON r.idRemision = e.idRemision";
        /// <summary>
        /// Base query for the sent and received lists. The date range is on the remisión's creation
        /// date and is compared by day, because DATE() drops the time: a fechaInicio at 18:00 and a
        /// fechaFin at 09:00 of the same day still cover that whole day. A consecutivo of 0 turns
        /// the consecutivo filter off. Callers append more AND conditions and the ORDER BY.
        /// </summary>
        const string catalogoEnvio = "SELECT e.idEnvio, e.idRemision, r.consecutivo, r.idSucursal AS idSucursalOrigen, e.idSucursalDestino, e.estatus, e.tipo, e.numeroViaje, e.fechaCreacion"
            + envioRemision + " WHERE DATE(r.fechaCreacion) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) AND (@consecutivo = 0 OR r.consecutivo = @consecutivo)";

        /// <summary>
        /// A new shipment always gets its header, its destination and its product lines inserted.
        /// </summary>
        public long entityAdd(Envio envio, TipoConexion tipoConexion)
        {
            return guardarEnvio(envio, true, true, tipoConexion);
        }

        /// <summary>
        /// The destination comes from the nested sucursalDestino, so guardarDestino writes it after
        /// the general update. The returned id is whatever actualizar reports.
        /// </summary>
        public long entityUpdate(Envio envio, TipoConexion tipoConexion)
        {
            long id = actualizar(envio, tipoConexion);
            guardarDestino(envio, tipoConexion);
            return id;
        }

        /// <summary>
        /// The flags let a caller insert only the product lines for a shipment whose idEnvio is
        /// already set, or only the header without products.
        /// </summary>
        public long insertarEnvioValidacion(Envio envio, bool insertarEnvio, bool insertarProductos, TipoConexion tipoConexion)
        {
            return guardarEnvio(envio, insertarEnvio, insertarProductos, tipoConexion);
        }

        /// <summary>
        /// Returns envio.idEnvio as the object holds it after these steps, so the product rows and
        /// the result both rely on that field being filled by the insert.
        /// </summary>
        long guardarEnvio(Envio envio, bool insertarEnvio, bool insertarProductos, TipoConexion tipoConexion)
        {
            if (insertarEnvio)
            {
                agregar(envio, tipoConexion);
                guardarDestino(envio, tipoConexion);
            }
            // A null product list skips this insert. Each row carries this shipment's idEnvio, so
            // the lines attach to this header.
            if (insertarProductos && envio.productosEnvio != null)
                ejecutar("INSERT INTO ProductoEnvio (idEnvio, idProducto, codigoInterno, descripcion, cantidadEnviar) VALUES (@idEnvio, @idProducto, @codigoInterno, @descripcion, @cantidadEnviar)",
                    envio.productosEnvio.Select(p => new { envio.idEnvio, p.idProducto, p.codigoInterno, p.descripcion, p.cantidadEnviar }).ToList(), tipoConexion);
            return envio.idEnvio;
        }

        void guardarDestino(Envio envio, TipoConexion tipoConexion)
        {
            // With no sucursalDestino, the null-conditional yields null and idSucursalDestino is
            // set to NULL rather than left unchanged.
            ejecutar("UPDATE Envio SET idSucursalDestino = @idSucursal WHERE idEnvio = @idEnvio", new { envio.idEnvio, envio.sucursalDestino?.idSucursal }, tipoConexion);
        }

        Envio leerEnvio(string condicion, object parametros, TipoConexion tipoConexion)
        {
            // condicion is pasted into the SQL text while its values go through parametros, and
            // the callers in this class pass only fixed strings. The LEFT JOIN lets a condition
            // reference r without dropping shipments that have no remisión. ORDER BY idEnvio DESC
            // LIMIT 1 returns the newest match when several qualify.
            var envio = leerPrimero<Envio>("SELECT e.*, e.idSucursalDestino AS idSucursal FROM Envio e LEFT JOIN Remision r ON r.idRemision = e.idRemision WHERE " + condicion + " ORDER BY e.idEnvio DESC LIMIT 1", parametros, tipoConexion);
            // Products are loaded only when a shipment was found; a null result is returned
            // unchanged.
            if (envio != null)
                envio.productosEnvio = consultar<ProductoEnvio>("SELECT * FROM ProductoEnvio WHERE idEnvio = @idEnvio", new { envio.idEnvio }, tipoConexion);
            return envio;
        }

        public Envio obtenerInformacionEnvio(long idEnvio, bool vieneDeVentana, TipoConexion tipoConexion)
        {
            return leerEnvio("e.idEnvio = @idEnvio", new { idEnvio }, tipoConexion);
        }

        public Envio obtenerEnvioPorConsecutivo(EnvioDTO envioDTO, TipoConexion tipoConexion)
        {
            // The DTO itself is the parameter object, so it must expose consecutivo,
            // idSucursalOrigen and idSucursalDestino. For example, consecutivo 120 sent from
            // branch 3 to branch 7 yields the newest such shipment with its products.
            return leerEnvio("r.consecutivo = @consecutivo AND r.idSucursal = @idSucursalOrigen AND e.idSucursalDestino = @idSucursalDestino", envioDTO, tipoConexion);
        }

        public Remision buscarRemisionEnvio(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            return leerPrimero<Remision>("SELECT * FROM Remision WHERE idRemision = @idRemision", remisionDTO, tipoConexion);
        }

        public int eliminarEnvioExistente(long idRemision, TipoEnvio tipoEnvio, TipoConexion tipoConexion)
        {
            var parametros = new { idRemision, tipoEnvio };
            // Product lines are deleted first because they are reached through the join on Envio;
            // if Envio went first, this condition could no longer find them. Only shipments of the
            // given type for that remisión are touched.
            ejecutar("DELETE p FROM ProductoEnvio p JOIN Envio e ON e.idEnvio = p.idEnvio WHERE e.idRemision = @idRemision AND e.tipo = @tipoEnvio", parametros, tipoConexion);
            // The returned count is the number of Envio rows deleted, not the number of product
            // lines.
            return ejecutar("DELETE FROM Envio WHERE idRemision = @idRemision AND tipo = @tipoEnvio", parametros, tipoConexion);
        }

        public List<InformacionEnvioDTO> buscarEnvioExistente(EnvioDTO envioDTO, TipoConexion tipoConexion)
        {
            // existe is a constant TRUE on every row, so an empty list means no match. The
            // destination is cast to text as idSucursalPago. A tipo of 0 matches any shipment
            // type.
            return consultar<InformacionEnvioDTO>("SELECT TRUE AS existe, e.idEnvio, e.estatus, e.tipo, CAST(e.idSucursalDestino AS CHAR) AS idSucursalPago" + envioRemision
                + " WHERE r.idRemision = @idRemision AND r.consecutivo = @consecutivo AND r.idSucursal = @idSucursalOrigen AND (@tipo = 0 OR e.tipo = @tipo)", envioDTO, tipoConexion);
        }

        public IEnumerable<CatalogoEnvio> pedidosEnviados(long idSucursalOrigen, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion, bool buscarCancelados, int consecutivo)
        {
            // The condition (e.estatus = @cancelado) = @buscarCancelados returns only cancelled
            // shipments when buscarCancelados is true, and only non-cancelled ones when it is
            // false. Rows are filtered by the remisión's origin branch.
            return consultar<CatalogoEnvio>(catalogoEnvio + " AND r.idSucursal = @idSucursalOrigen AND (e.estatus = @cancelado) = @buscarCancelados ORDER BY e.idEnvio",
                new { idSucursalOrigen, fechaInicio, fechaFin, buscarCancelados, consecutivo, cancelado = FlujoPedido.CANCELADO }, tipoConexion);
        }

        public IEnumerable<CatalogoEnvio> pedidosRecibidos(long idSucursalDestino, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion, int consecutivo)
        {
            // Filters by destination branch instead of origin, and does not exclude cancelled
            // shipments.
            return consultar<CatalogoEnvio>(catalogoEnvio + " AND e.idSucursalDestino = @idSucursalDestino ORDER BY e.idEnvio",
                new { idSucursalDestino, fechaInicio, fechaFin, consecutivo }, tipoConexion);
        }

        public DataTable buscarEnviosCobro(long idSucusal, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            // Returns only COBRO shipments to the branch. Unlike the catalog query, the date range
            // here is on the shipment's own creation date.
            return tabla("SELECT e.idEnvio, e.idRemision, r.consecutivo, e.estatus, e.fechaCreacion, e.usuarioPago, e.fechaPago" + envioRemision
                + " WHERE e.tipo = @cobro AND e.idSucursalDestino = @idSucusal AND DATE(e.fechaCreacion) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY e.idEnvio",
                new { idSucusal, fechaInicio, fechaFin, cobro = TipoEnvio.COBRO }, tipoConexion);
        }

        public FlujoPedido obtenerEstatusEnvio(long idEnvio, TipoConexion tipoConexion)
        {
            return (FlujoPedido)primero<int>("SELECT estatus FROM Envio WHERE idEnvio = @idEnvio", new { idEnvio }, tipoConexion);
        }

        int cambiarEstatus(long idEnvio, FlujoPedido estatus, TipoConexion tipoConexion, FlujoPedido? estatusAnterior = null)
        {
            // When estatusAnterior is set, the row changes only if its current status matches;
            // otherwise 0 is returned, so a caller can tell a skipped transition from an applied
            // one. When it is null, the status is overwritten unconditionally.
            return ejecutar("UPDATE Envio SET estatus = @estatus WHERE idEnvio = @idEnvio AND (@estatusAnterior IS NULL OR estatus = @estatusAnterior)",
                new { idEnvio, estatus, estatusAnterior }, tipoConexion);
        }

        public int cambiarEstatusImpreso(long idEnvio, TipoConexion tipoConexion)
        {
            // Only an ENVIADO shipment becomes IMPRESO. A repeated call returns 0 because the
            // status is no longer ENVIADO.
            return cambiarEstatus(idEnvio, FlujoPedido.IMPRESO, tipoConexion, FlujoPedido.ENVIADO);
        }

        public void cambiarEstatusCargado(Envio envio, TipoConexion tipoConexion)
        {
            cambiarEstatus(envio.idEnvio, FlujoPedido.CARGADO, tipoConexion);
        }

        public void cambiarEstatusProceso(Envio envio, TipoConexion tipoConexion)
        {
            cambiarEstatus(envio.idEnvio, FlujoPedido.EN_PROCESO, tipoConexion);
        }

        public void cambiarEstatusBloqueo(Envio envio, TipoConexion tipoConexion)
        {
            cambiarEstatus(envio.idEnvio, FlujoPedido.BLOQUEADO, tipoConexion);
        }

        public void cambiarEstatusEnRuta(Envio envio, TipoConexion tipoConexion)
        {
            cambiarEstatus(envio.idEnvio, FlujoPedido.EN_RUTA, tipoConexion);
        }

        public void cambiarEstatusEntregado(Envio envio, TipoConexion tipoConexion)
        {
            // The choice uses the status held in the object, not the stored one: an envio already
            // marked NO_ENTREGADO in memory keeps that value, and any other becomes ENTREGADO.
            cambiarEstatus(envio.idEnvio, envio.estatus == FlujoPedido.NO_ENTREGADO ? FlujoPedido.NO_ENTREGADO : FlujoPedido.ENTREGADO, tipoConexion);
        }

        public void cambiarEstatusCliente(Envio envio, TipoConexion tipoConexion)
        {
            cambiarEstatus(envio.idEnvio, FlujoPedido.CLIENTE, tipoConexion);
        }

        public bool cambiarEstatusPago(Envio envio, TipoConexion tipoConexion)
        {
            // The envio object is the parameter set, so estatus, usuarioPago and fechaPago must be
            // filled before the call. true means at least one row changed.
            return ejecutar("UPDATE Envio SET estatus = @estatus, usuarioPago = @usuarioPago, fechaPago = @fechaPago WHERE idEnvio = @idEnvio", envio, tipoConexion) > 0;
        }

        public bool cambiarEstatusPorEliminarEnvioCobro(Envio envio, long idSucursal, int cuantosEnviosExistentes, TipoConexion tipoConexion)
        {
            // Cancels only when the shipment is of type COBRO and its destination is idSucursal.
            // Otherwise nothing changes and false is returned.
            return ejecutar("UPDATE Envio SET estatus = @cancelado WHERE idEnvio = @idEnvio AND tipo = @cobro AND idSucursalDestino = @idSucursal",
                new { envio.idEnvio, idSucursal, cancelado = FlujoPedido.CANCELADO, cobro = TipoEnvio.COBRO }, tipoConexion) > 0;
        }

        public int actualizarNumeroImpresionEnvioRemision(long idEnvio, long idRemision, TipoConexion tipoConexion)
        {
            // The increment happens inside the UPDATE rather than as a read and write in C#. Both
            // ids must match the same row, or 0 is returned.
            return ejecutar("UPDATE Envio SET numeroImpresion = numeroImpresion + 1 WHERE idEnvio = @idEnvio AND idRemision = @idRemision", new { idEnvio, idRemision }, tipoConexion);
        }

        public int regresarFlujoRemisiones(long idEnvio, FlujoPedido estatus, TipoConexion tipoConexion)
        {
            // Unlike cambiarEstatusImpreso, no prior status is required, so any status can be set
            // back.
            return cambiarEstatus(idEnvio, estatus, tipoConexion);
        }

        public int numeroViajesActual(long idRemision, TipoConexion tipoConexion)
        {
            // COALESCE gives 0 for a remisión with no shipments; with trips 1 and 2 stored, it
            // returns 2.
            return primero<int>("SELECT COALESCE(MAX(numeroViaje), 0) FROM Envio WHERE idRemision = @idRemision", new { idRemision }, tipoConexion);
        }

        public int replicarEnvioViaje(long idEnvio, long idRemision, int numeroViajes, bool esFaltante, TipoConexion tipoConexion)
        {
            // Copies tipo, idRemision and the destination from the source shipment into a new row.
            // The new row is marked as a multi-trip shipment, with numeroViajes as its trip
            // number, zero prints and the current time. esFaltante starts it as NO_ENTREGADO;
            // otherwise it starts as ENVIADO. Only Envio is inserted, with no ProductoEnvio rows.
            // 0 comes back when idEnvio and idRemision do not match a row.
            return ejecutar("INSERT INTO Envio (estatus, tipo, idRemision, viajesMultiples, numeroViaje, idSucursalDestino, fechaCreacion, numeroImpresion)"
                + " SELECT @estatus, tipo, idRemision, TRUE, @numeroViajes, idSucursalDestino, NOW(), 0 FROM Envio WHERE idEnvio = @idEnvio AND idRemision = @idRemision",
                new { idEnvio, idRemision, numeroViajes, estatus = esFaltante ? FlujoPedido.NO_ENTREGADO : FlujoPedido.ENVIADO }, tipoConexion);
        }
    }
}
