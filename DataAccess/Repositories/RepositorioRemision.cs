/*
 * Remisiones with their product lines, comments and per-trip delivery flow. A remision is inserted
 * together with its products and gets a consecutivo either at once in guardar or later in
 * generarRemision; until then it has consecutivo 0, which buscarCotizacionesVigentes relies on.
 * Each delivery trip is a FlujoRemision row numbered per remision, with ProductoEnvio lines keyed
 * by remision, trip number and tipoElemento; registrarFlujo opens the next trip and
 * updateFlujoPedido updates or inserts one. Product and shipment lines are rewritten as a whole,
 * deleting before inserting, and AsignacionElemento keeps one user per element and trip.
 */
using Common.Controles;
using Common.Entities;
using Common.Facturacion40;
using Common.Listados;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioRemision : RepositorioBase, IRepositorioRemision
    {
        /// <summary>
        /// Needs a leading space for appending; the parameters must supply idRemision, numeroViaje
        /// and tipoElemento.
        /// </summary>
        const string viaje = " WHERE idRemision = @idRemision AND numeroViaje = @numeroViaje AND tipoElemento = @tipoElemento";

        public void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, long idTipoRemision)
        {
            // Each print adds one to numeroImpresion and marks the remision impreso. An
            // idTipoRemision of -1 keeps the current idTipo, and any other value replaces it.
            ejecutar("UPDATE Remision SET numeroImpresion = numeroImpresion + 1, impreso = 1, impresora = @impresora, estatus = @estatusRemision, "
                + "idTipo = IF(@idTipoRemision = -1, idTipo, @idTipoRemision) WHERE idRemision = @idRemision",
                new { idRemision, impresora, estatusRemision, idTipoRemision });
        }

        public List<CardControlSimple> asignacionesUsuario(string usuario)
        {
            // A remision with consecutivo 42 on trip 2 gets the title "Remisión 00042 viaje 2".
            // When the element is not a remision, or has no Remision row, the idElemento takes the
            // place of the padded number.
            return leer<CardControlSimple>("SELECT a.idElemento, a.tipoElemento, a.numeroViaje, "
                + "CONCAT('Remisión ', COALESCE(LPAD(r.consecutivo, 5, '0'), a.idElemento), ' viaje ', a.numeroViaje) AS titulo FROM AsignacionElemento a "
                + "LEFT JOIN Remision r ON a.tipoElemento = @remision AND r.idRemision = a.idElemento WHERE a.usuario = @usuario ORDER BY a.fecha",
                new { usuario, remision = TipoElemento.REMISION });
        }

        public int asignarElemento(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario, TipoConexion tipoConexion)
        {
            var asignacion = new { tipoElemento, idElemento, numeroViaje, usuario };
            // Deleting before inserting keeps one assignment per element and trip, so a new user
            // replaces the previous one; the insert's count is returned.
            ejecutar("DELETE FROM AsignacionElemento WHERE tipoElemento = @tipoElemento AND idElemento = @idElemento AND numeroViaje = @numeroViaje", asignacion, tipoConexion);
            return ejecutar("INSERT INTO AsignacionElemento (tipoElemento, idElemento, numeroViaje, usuario, fecha) VALUES (@tipoElemento, @idElemento, @numeroViaje, @usuario, NOW())",
                asignacion, tipoConexion);
        }

        public string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje, TipoConexion tipoConexion)
        {
            // Reads the user that asignarElemento stored for this element and trip.
            return primero<string>("SELECT usuario FROM AsignacionElemento WHERE tipoElemento = @tipoElemento AND idElemento = @idElemento AND numeroViaje = @numeroViaje",
                new { tipoElemento, idElemento, numeroViaje }, tipoConexion);
        }

        public Remision buscar(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            // A non-zero idRemision takes priority. With idRemision 0 the search falls back to
            // consecutivo, so {0, 57} finds the remision whose consecutivo is 57.
            var remision = leerPrimero<Remision>("SELECT * FROM Remision WHERE idRemision = @idRemision OR (@idRemision = 0 AND consecutivo = @consecutivo)",
                new { remisionDTO.idRemision, remisionDTO.consecutivo }, tipoConexion);
            if (remision != null)
                remision.productosRemision = leer<ProductoRemision>("SELECT * FROM ProductoRemision WHERE idRemision = @idRemision", new { remision.idRemision }, tipoConexion);
            return remision;
        }

        public List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente, TipoConexion tipoConexion)
        {
            // Open quotes are rows with a quote number, no consecutivo yet, and a status other
            // than cancelled.
            return leer<CotizacionesVigentesDTO>("SELECT idRemision, numeroCotizacion, fechaCreacion, total FROM Remision "
                + "WHERE idCliente = @idCliente AND numeroCotizacion > 0 AND consecutivo = 0 AND estatus <> @cancelada ORDER BY numeroCotizacion",
                new { idCliente, cancelada = EstatusVentas.CANCELADA }, tipoConexion);
        }

        public int cambiarDatos(Remision remision, bool cambiarEnvioExpress, bool envioDomingo, TipoConexion tipoConexion)
        {
            int filas = ejecutar("UPDATE Remision SET comentarios = @comentarios, total = @total, envioExpress = @cambiarEnvioExpress, envioDomingo = @envioDomingo WHERE idRemision = @idRemision",
                new { remision.idRemision, remision.comentarios, remision.total, cambiarEnvioExpress, envioDomingo }, tipoConexion);
            // Product lines are rewritten only when the remision row was found and updated.
            if (filas > 0)
                guardarProductos(remision, tipoConexion);
            return filas;
        }

        public long cancelar(Remision remision)
        {
            return cambiarEstatus(remision, false);
        }

        public long rehabilitar(Remision remision)
        {
            return cambiarEstatus(remision, true);
        }

        long cambiarEstatus(Remision remision, bool rehabilitar)
        {
            // The last condition lets each direction apply only from the opposite state. With
            // rehabilitar true, only cancelled rows match; they become EMISION and the reason is
            // cleared. With false, only non-cancelled rows match; they become CANCELADA with the
            // given reason. Repeating a call matches no row and returns 0 instead of the id.
            return ejecutar("UPDATE Remision SET estatus = IF(@rehabilitar, @emision, @cancelada), motivoCancelacion = IF(@rehabilitar, NULL, @motivoCancelacion) "
                + "WHERE idRemision = @idRemision AND (estatus = @cancelada) = @rehabilitar",
                new { remision.idRemision, remision.motivoCancelacion, rehabilitar, emision = EstatusVentas.EMISION, cancelada = EstatusVentas.CANCELADA }) > 0 ? remision.idRemision : 0;
        }

        public IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision, TipoConexion tipoConexion)
        {
            // importe is computed in SQL, so cantidad 3 at precio 12.5 gives 37.5.
            return leer<ComprobanteConcepto40>("SELECT codigoInterno AS noIdentificacion, descripcion, cantidad, precio AS valorUnitario, cantidad * precio AS importe "
                + "FROM ProductoRemision WHERE idRemision = @idRemision", new { idRemision }, tipoConexion);
        }

        public int guardarComentarios(ComentarioRemision comentario, TipoConexion tipoConexion)
        {
            return (int)agregar(comentario, tipoConexion);
        }

        public IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento, TipoConexion tipoConexion)
        {
            return leer<ComentarioRemision>("SELECT * FROM ComentarioRemision WHERE idRemision = @idRemision AND elemento = @elemento ORDER BY fechaCreacion",
                new { idRemision, elemento }, tipoConexion);
        }

        public int eliminarComentarios(long idComentarioRemision, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM ComentarioRemision WHERE idComentarioRemision = @idComentarioRemision", new { idComentarioRemision }, tipoConexion);
        }

        public int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // Both deletes run in one command, the shipment lines first and then the trip's flow
            // row.
            return ejecutar("DELETE FROM ProductoEnvio" + viaje + "; DELETE FROM FlujoRemision" + viaje, new { idRemision, numeroViaje, tipoElemento }, tipoConexion);
        }

        public int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            string condicion = " WHERE idRemision = @idRemisionTraspaso AND tipoElemento = @tipoElemento";
            // Works like eliminarFlujoEnvio, but covers every trip of the element.
            return ejecutar("DELETE FROM ProductoEnvio" + condicion + "; DELETE FROM FlujoRemision" + condicion, new { idRemisionTraspaso, tipoElemento }, tipoConexion);
        }

        public int generarRemision(Remision remision, string comentarios)
        {
            int consecutivo = siguiente(TipoConexion.LOCAL);
            // The consecutivo = 0 guard converts only a remision that has no number yet. A second
            // call matches no row and returns 0, while a successful call returns the new number,
            // which is always taken from the LOCAL connection.
            return ejecutar("UPDATE Remision SET consecutivo = @consecutivo, comentarios = @comentarios, estatus = @emision WHERE idRemision = @idRemision AND consecutivo = 0",
                new { remision.idRemision, consecutivo, comentarios, emision = EstatusVentas.EMISION }) > 0 ? consecutivo : 0;
        }

        int siguiente(TipoConexion tipoConexion)
        {
            // The next number is the highest plus one, so 41 gives 42 and an empty table gives 1.
            return primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Remision", null, tipoConexion);
        }

        public RemisionDTO guardar(Remision remision, TipoConexion tipoConexion)
        {
            // Only the GENERA action assigns a consecutivo at save time, and only when the
            // remision has none; other saves keep 0, which generarRemision later fills.
            if (remision.accion == AccionesRemision.GENERA && remision.consecutivo == 0)
                remision.consecutivo = siguiente(tipoConexion);
            // The row is inserted before the product lines, because guardarProductos reads
            // remision.idRemision for every line.
            agregar(remision, tipoConexion);
            guardarProductos(remision, tipoConexion);
            return new RemisionDTO
            {
                idRemision = remision.idRemision,
                consecutivo = remision.consecutivo,
                numeroCotizacion = remision.numeroCotizacion,
                tipoRemision = remision.tipo,
                estatus = remision.estatus
            };
        }

        void guardarProductos(Remision remision, TipoConexion tipoConexion)
        {
            // All existing lines are deleted, then each product in productosRemision is inserted
            // with the remision's id, so the stored lines match the list.
            ejecutar("DELETE FROM ProductoRemision WHERE idRemision = @idRemision", new { remision.idRemision }, tipoConexion);
            ejecutar("INSERT INTO ProductoRemision (idRemision, idProducto, codigoInterno, descripcion, cantidad, precio, cantidadVenta, idIncidenciaCliente) "
                + "VALUES (@idRemision, @idProducto, @codigoInterno, @descripcion, @cantidad, @precio, @cantidadVenta, @idIncidenciaCliente)",
                remision.productosRemision.Select(p => new { remision.idRemision, p.idProducto, p.codigoInterno, p.descripcion, p.cantidad, p.precio, p.cantidadVenta, p.idIncidenciaCliente }),
                tipoConexion);
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento,
            double montoDivision, double abono, double restante, TipoConexion tipoConexion)
        {
            // The amounts are written to the trip's flow row, and the shipment lines are then
            // replaced through guardarProductosViaje.
            ejecutar("UPDATE FlujoRemision SET montoDivision = @montoDivision, abono = @abono, restante = @restante" + viaje,
                new { idRemision, numeroViaje, tipoElemento, montoDivision, abono, restante }, tipoConexion);
            return guardarProductosViaje(idRemision, numeroViaje, productosViaje, tipoElemento, tipoConexion);
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje)
        {
            // A shortcut for remision trips on the LOCAL connection; it leaves the trip's amounts
            // untouched.
            return guardarProductosViaje(idRemision, numeroViaje, productosViaje, TipoElemento.REMISION, TipoConexion.LOCAL);
        }

        int guardarProductosViaje(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // Replaces every line of this remision, trip and tipoElemento with productosViaje.
            ejecutar("DELETE FROM ProductoEnvio" + viaje, new { idRemision, numeroViaje, tipoElemento }, tipoConexion);
            return ejecutar("INSERT INTO ProductoEnvio (idRemision, numeroViaje, tipoElemento, idProducto, codigoInterno, descripcion, cantidad, cantidadEnviar, precio) "
                + "VALUES (@idRemision, @numeroViaje, @tipoElemento, @idProducto, @codigoInterno, @descripcion, @cantidad, @cantidadEnviar, @precio)",
                productosViaje.Select(p => new { idRemision, numeroViaje, tipoElemento, p.idProducto, p.codigoInterno, p.descripcion, p.cantidad, p.cantidadEnviar, p.precio }),
                tipoConexion);
        }

        public List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje, TipoConexion tipoConexion)
        {
            // Lines for the same product in the trip are merged, even across tipoElemento:
            // quantities are summed and the highest price is kept. Two lines of 3 and 2 units at
            // 10 and 12 give 5 units at 12.
            return leer<ProductoEnvio>("SELECT idProducto, codigoInterno, descripcion, MAX(precio) AS precio, SUM(cantidad) AS cantidad, SUM(cantidadEnviar) AS cantidadEnviar "
                + "FROM ProductoEnvio WHERE idRemision = @idRemision AND numeroViaje = @numeroViaje GROUP BY idProducto, codigoInterno, descripcion",
                new { idRemision, numeroViaje }, tipoConexion);
        }

        public IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            return leer<ListadoPresupuestoRemision>("SELECT idRemision, consecutivo, fechaCreacion, total, estatus FROM Remision "
                + "WHERE numeroCotizacion = @numeroCotizacion AND consecutivo > 0 ORDER BY consecutivo", new { remisionDTO.numeroCotizacion }, tipoConexion);
        }

        public int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE FlujoRemision SET incompleto = 1" + viaje, new { idRemision, numeroViaje, tipoElemento }, tipoConexion);
        }

        public int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado, TipoConexion tipoConexion)
        {
            // idRemisionTraspaso is passed as idRemision so it fits the shared viaje filter.
            return ejecutar("UPDATE FlujoRemision SET pagado = @pagado" + viaje, new { idRemision = idRemisionTraspaso, numeroViaje, tipoElemento, pagado }, tipoConexion);
        }

        public int numeroViajesActual(long idRemision, TipoConexion tipoConexion)
        {
            // Returns 0 when the remision has no trips, so the first trip registered is number 1.
            return primero<int>("SELECT COALESCE(MAX(numeroViaje), 0) FROM FlujoRemision WHERE idRemision = @idRemision", new { idRemision }, tipoConexion);
        }

        public EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            return primero<EstatusVentas>("SELECT estatus FROM Remision WHERE idRemision = @idRemision AND idSucursal = @idSucursal", new { idRemision, idSucursal }, tipoConexion);
        }

        public FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, TipoConexion tipoConexion, bool soloLectura)
        {
            // Read-only requests use the INTERNET connection, whatever connection was passed.
            if (soloLectura)
                tipoConexion = TipoConexion.INTERNET;
            var flujo = leerPrimero<FlujoRemision>("SELECT * FROM FlujoRemision WHERE idRemision = @idRemision AND numeroViaje = @numeroViaje",
                new { idRemision, numeroViaje }, tipoConexion);
            if (flujo != null)
                flujo.productosViaje = leer<ProductoEnvio>("SELECT * FROM ProductoEnvio" + viaje, flujo, tipoConexion);
            return flujo;
        }

        public FlujoPedido obtenerFlujoRemision(long idRemision, TipoConexion tipoConexion)
        {
            // Returns the status of the highest-numbered trip; a remision with no trips gives
            // NOINICIADO through the nullable read.
            return primero<FlujoPedido?>("SELECT estatus FROM FlujoRemision WHERE idRemision = @idRemision ORDER BY numeroViaje DESC LIMIT 1",
                new { idRemision }, tipoConexion) ?? FlujoPedido.NOINICIADO;
        }

        public List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            // The JOIN limits the trips to remisiones of the given branch.
            return leer<FlujoRemision>("SELECT f.* FROM FlujoRemision f JOIN Remision r ON r.idRemision = f.idRemision "
                + "WHERE f.idRemision = @idRemision AND r.idSucursal = @idSucursal ORDER BY f.numeroViaje", new { idRemision, idSucursal }, tipoConexion);
        }

        public InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            // A NULL idSucursalPago becomes an empty string.
            return leerPrimero<InformacionPagoDTO>("SELECT pagado, COALESCE(idSucursalPago, '') AS sucursalPago, usuarioPago FROM Remision "
                + "WHERE idRemision = @idRemision AND idSucursal = @idSucursal", new { idRemision, idSucursal }, tipoConexion);
        }

        public bool pagar(long idRemision, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion)
        {
            // pagado is set to 1 only when the new estatus is PAGADO or LIQUIDADA, and to 0 for
            // any other status.
            return ejecutar("UPDATE Remision SET estatus = @estatus, pagado = @estatus IN (@pagado, @liquidada), usuarioPago = @usuarioPago, idSucursalPago = @sucursalPago "
                + "WHERE idRemision = @idRemision", new { idRemision, usuarioPago, sucursalPago, estatus, pagado = EstatusVentas.PAGADO, liquidada = EstatusVentas.LIQUIDADA }, tipoConexion) > 0;
        }

        public FlujoRemision registrarFlujo(Remision remision, bool esEnvio, TipoConexion tipoConexion)
        {
            // The new trip number is the current highest plus one. A trip starts as ENVIADO when
            // it is a shipment and as NOINICIADO otherwise. idSucursalFrente is the remision's
            // branch only when esFrente is set, and in that case remision.sucursal must be
            // present.
            var flujo = new FlujoRemision
            {
                idRemision = remision.idRemision,
                numeroViaje = numeroViajesActual(remision.idRemision, tipoConexion) + 1,
                estatus = esEnvio ? FlujoPedido.ENVIADO : FlujoPedido.NOINICIADO,
                idSucursalFrente = remision.esFrente ? remision.sucursal.idSucursal : 0
            };
            agregar(flujo, tipoConexion);
            return flujo;
        }

        public int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            // Setting the status also clears the incompleto mark set by
            // marcarIncompletoFlujoEnvio.
            return ejecutar("UPDATE FlujoRemision SET estatus = @estatus, incompleto = 0 WHERE idRemision = @idRemision AND numeroViaje = @numeroViaje",
                new { idRemision, estatus, numeroViaje }, tipoConexion);
        }

        public bool remisionImpresa(long idRemision, TipoConexion tipoConexion)
        {
            // impreso is the flag that actualizarNumeroImpresion sets.
            return primero<bool>("SELECT impreso FROM Remision WHERE idRemision = @idRemision", new { idRemision }, tipoConexion);
        }

        public FlujoRemision replicarFlujo(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            // Uses the same update-or-insert as updateFlujoPedido.
            return updateFlujoPedido(flujoRemision, tipoConexion);
        }

        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            // A numeroViaje of 0 updates every trip of that element, and an idSucursalFrente of 0
            // keeps the stored branch through NULLIF and COALESCE. When no row is updated, the
            // flow is inserted as a new row.
            if (ejecutar("UPDATE FlujoRemision SET estatus = @estatus, motivoCancelacion = @motivoCancelacion, idSucursalFrente = COALESCE(NULLIF(@idSucursalFrente, 0), idSucursalFrente) WHERE idRemision = @idRemision "
                + "AND (@numeroViaje = 0 OR numeroViaje = @numeroViaje) AND tipoElemento = @tipoElemento", flujoRemision, tipoConexion) == 0)
                agregar(flujoRemision, tipoConexion);
            return flujoRemision;
        }
    }
}
