/*
 * Builds report queries by concatenating shared SQL fragments and passes most of them to reporte,
 * which binds one common parameter set and returns the DTO it was given. The fragments assume
 * fixed table aliases: cliente joins from r.idCliente, while empleado, producto and sucursal join
 * from x. Both cliente and empleado alias Persona as pe, so one query can use only one of them. A
 * few methods bypass reporte and return typed rows through leer or consultar. The connection
 * argument is passed straight through, and reporte falls back to LOCAL when a caller gives none.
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
    /// <summary>
    /// Reportes: cada uno consulta las tablas de las demás áreas entre fechaInicio y fechaFin del ReporteDTO
    /// y deja las filas en reporteDTO.datos.
    /// </summary>
    public class RepositorioReporte : RepositorioBase, IRepositorioReporte
    {
        /// <summary>
        /// Covers whole days: the start becomes midnight of fechaInicio and the end is pushed to
        /// the last microsecond of fechaFin. So a range whose two dates fall on the same day still
        /// returns every row of that day. The fragment is appended directly after a column name, as
        /// in "fechaCreacion" + rango.
        /// </summary>
        const string rango = " BETWEEN DATE(@fechaInicio) AND TIMESTAMP(DATE(@fechaFin), '23:59:59.999999')";
        /// <summary>
        /// CONCAT_WS skips NULL arguments, so a person with no second surname still gets a name
        /// rather than NULL. The expression needs Persona joined under the alias pe.
        /// </summary>
        const string nombre = "CONCAT_WS(' ', pe.nombre, pe.apellidoPaterno, pe.apellidoMaterno)";
        /// <summary>
        /// LEFT JOINs keep rows that have no client, and the outer table must be aliased r.
        /// </summary>
        const string cliente = " LEFT JOIN Cliente c ON c.idCliente = r.idCliente LEFT JOIN Persona pe ON pe.idPersona = c.idPersona";
        /// <summary>
        /// Joins from x.idEmpleado and reuses the pe alias, so it cannot share a query with
        /// cliente.
        /// </summary>
        const string empleado = " LEFT JOIN Empleado e ON e.idEmpleado = x.idEmpleado LEFT JOIN Persona pe ON pe.idPersona = e.idPersona";
        /// <summary>
        /// Expects the main table aliased x; the LEFT JOIN keeps rows whose product is missing.
        /// </summary>
        const string producto = " LEFT JOIN Producto p ON p.idProducto = x.idProducto";
        const string sucursal = " LEFT JOIN Sucursal s ON s.idSucursal = x.idSucursal";
        /// <summary>
        /// Merges tickets and remisiones into one row shape. Column names come from the first
        /// SELECT, so the ticket's monto is exposed as total for both branches. Each branch applies
        /// the date range separately, and remisiones with consecutivo 0 are left out. Cancelled
        /// rows are still included.
        /// </summary>
        const string ventas = "SELECT 'TICKET' AS tipo, idTicket AS id, idSucursal, consecutivo, fechaCreacion, monto AS total, estatus FROM Ticket WHERE fechaCreacion" + rango
            + " UNION ALL SELECT 'REMISION', idRemision, idSucursal, consecutivo, fechaCreacion, total, estatus FROM Remision WHERE consecutivo > 0 AND fechaCreacion" + rango;
        const string vigentes = "SELECT * FROM (" + ventas + ") v WHERE estatus <> @cancelada";
        /// <summary>
        /// Ends inside its WHERE clause so callers can append more AND conditions before
        /// agrupadoProducto. importe multiplies each line's cantidad by its precio before summing.
        /// </summary>
        const string productosRemision = "SELECT x.idProducto, p.codigoInterno, p.descripcion, SUM(x.cantidad) AS cantidad, SUM(x.cantidad * x.precio) AS importe FROM ProductoRemision x"
            + producto + " JOIN Remision r ON r.idRemision = x.idRemision WHERE r.estatus <> @cancelada AND r.fechaCreacion" + rango;
        /// <summary>
        /// Adds GROUP BY and ORDER BY, so it must come last, after any appended conditions.
        /// </summary>
        const string agrupadoProducto = " GROUP BY x.idProducto, p.codigoInterno, p.descripcion ORDER BY p.codigoInterno";

        object parametros(ReporteDTO reporteDTO)
        {
            return new { reporteDTO.fechaInicio, reporteDTO.fechaFin, cancelada = EstatusVentas.CANCELADA, entregado = FlujoPedido.ENTREGADO,
                remision = TipoElemento.REMISION, sinEstatus = EstatusPago.SIN_ESTATUS };
        }

        /// <summary>
        /// Replaces datos on the DTO it receives and returns that same instance, so the caller's
        /// object carries the result.
        /// </summary>
        ReporteDTO reporte(ReporteDTO reporteDTO, string sql, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            reporteDTO.datos = tabla(sql, parametros(reporteDTO), tipoConexion);
            return reporteDTO;
        }

        /// <summary>
        /// conceptos is inserted verbatim into the IN list, so callers pass already-quoted
        /// literals. The inner query nets quantities per concepto, origin, branch and product. It
        /// keeps only groups whose net is negative and whose earliest movement falls in the range.
        /// The outer query flips the sign and totals per product. Example: a document with -5 and
        /// +2 for one product nets -3 and adds 3, while one with -2 and +2 nets 0 and is dropped.
        /// </summary>
        ReporteDTO movimientosAlmacen(ReporteDTO reporteDTO, string conceptos, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT x.idProducto, p.codigoInterno, p.descripcion, SUM(-x.cantidad) AS cantidad FROM (SELECT idProducto, SUM(cantidad) AS cantidad"
                + " FROM AjustesAlmacen WHERE concepto IN (" + conceptos + ") GROUP BY concepto, idOrigen, idSucursal, idProducto HAVING SUM(cantidad) < 0"
                + " AND MIN(fechaCreacion)" + rango + ") x" + producto + agrupadoProducto, tipoConexion);
        }

        /// <summary>
        /// condicion is inserted after "folio = 0 AND", so it must be a complete boolean
        /// expression. Callers wrap theirs in parentheses so an OR stays inside it. Only folios
        /// still at 0 are returned, oldest first.
        /// </summary>
        IEnumerable<NotificacionDTO> foliosRojos(string condicion, object parametros)
        {
            return leer<NotificacionDTO>("SELECT idFolioRojo, elemento, idElemento, folio, usuarioCreacion, fechaCreacion FROM FolioRojo WHERE folio = 0 AND "
                + condicion + " ORDER BY fechaCreacion", parametros);
        }

        public ReporteDTO buscarSaldoClienteCredito(ReporteDTO reporteDTO)
        {
            // The inner join to MovimientoCredito drops credits with no movement in the range.
            // saldo is the current balance, while montoPeriodo sums only the in-range movements.
            // No connection is given, so reporte uses LOCAL.
            return reporte(reporteDTO, "SELECT r.idCliente, " + nombre + " AS cliente, r.creditoActual AS saldo, SUM(m.monto) AS montoPeriodo FROM Credito r"
                + " JOIN MovimientoCredito m ON m.idCredito = r.idCredito" + cliente + " WHERE m.fechaCreacion" + rango
                + " GROUP BY r.idCredito, r.idCliente, cliente, r.creditoActual");
        }

        public ReporteDTO consultaLibre(string consulta, TipoConexion tipoConexion)
        {
            // Runs the given text with a null parameter object and a fresh DTO, so no dates are
            // attached to the result.
            return new ReporteDTO { datos = tabla(consulta, null, tipoConexion) };
        }

        public ReporteDTO graficaCanales(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Counts and totals non-cancelled sales per origin, giving at most one row for TICKET
            // and one for REMISION.
            return reporte(reporteDTO, "SELECT tipo AS canal, COUNT(*) AS pedidos, SUM(total) AS total FROM (" + vigentes + ") x GROUP BY tipo", tipoConexion);
        }

        public ReporteDTO graficaLogistica(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Counts assignments per user and calendar day, ordered by day first.
            return reporte(reporteDTO, "SELECT usuario, DATE(fecha) AS dia, COUNT(*) AS viajes FROM AsignacionElemento WHERE fecha" + rango
                + " GROUP BY usuario, DATE(fecha) ORDER BY dia, usuario", tipoConexion);
        }

        public Dictionary<string, DataTable> graficaPedidosLocalesFrentes(ReporteDTO reporteDTO)
        {
            // One query text serves both series. esFrente is not in parametros, so each call
            // builds its own parameter object, with false for LOCALES and true for FRENTES. tabla
            // is called without a connection argument.
            string sql = "SELECT DATE(fechaCreacion) AS dia, COUNT(*) AS pedidos, SUM(total) AS total FROM Remision WHERE esFrente = @esFrente AND consecutivo > 0"
                + " AND estatus <> @cancelada AND fechaCreacion" + rango + " GROUP BY DATE(fechaCreacion) ORDER BY dia";
            return new Dictionary<string, DataTable>
            {
                { "LOCALES", tabla(sql, new { reporteDTO.fechaInicio, reporteDTO.fechaFin, cancelada = EstatusVentas.CANCELADA, esFrente = false }) },
                { "FRENTES", tabla(sql, new { reporteDTO.fechaInicio, reporteDTO.fechaFin, cancelada = EstatusVentas.CANCELADA, esFrente = true }) }
            };
        }

        public DataTable informacionPendientesEntregados(ReporteDTO reporteDTO)
        {
            // Reuses reportePedidosTablero on LOCAL and returns only its DataTable; the DTO's
            // datos is overwritten as a side effect.
            return reportePedidosTablero(reporteDTO, TipoConexion.LOCAL).datos;
        }

        public ReporteDTO inventarioNegativo(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // The SQL has no date condition, so the DTO's dates filter nothing here.
            return reporte(reporteDTO, "SELECT s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.existencia FROM Existencia x" + producto + sucursal
                + " WHERE x.existencia < 0 ORDER BY s.descripcion, p.codigoInterno", tipoConexion);
        }

        public List<string> obtenerUsuariosDesempenio(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Lists each creating user once for the range, skipping NULL users;
            // obtenerUsuariosLogistica does the same for assignment users.
            return consultar<string>("SELECT DISTINCT usuarioCreacion FROM Remision WHERE usuarioCreacion IS NOT NULL AND fechaCreacion" + rango
                + " ORDER BY usuarioCreacion", parametros(reporteDTO), tipoConexion);
        }

        public List<string> obtenerUsuariosLogistica(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return consultar<string>("SELECT DISTINCT usuario FROM AsignacionElemento WHERE usuario IS NOT NULL AND fecha" + rango + " ORDER BY usuario",
                parametros(reporteDTO), tipoConexion);
        }

        public ReporteDTO reporteAdquisiciones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT e.codigo, " + nombre + " AS empleado, x.descripcion, x.monto, x.estatus, x.fechaAdquisicion FROM AdquisicionEmpleado x"
                + empleado + " WHERE x.fechaAdquisicion" + rango + " ORDER BY x.fechaAdquisicion", tipoConexion);
        }

        public ReporteDTO reporteAndamiosTablero(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Groups rentals created in the range by estatus, giving one count and one total per
            // status.
            return reporte(reporteDTO, "SELECT estatus, COUNT(*) AS rentas, SUM(total) AS total FROM Renta WHERE fechaCreacion" + rango + " GROUP BY estatus", tipoConexion);
        }

        public ReporteDTO reporteAuditoria(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Returns every column of Auditoria, so the report's shape follows the table.
            return reporte(reporteDTO, "SELECT * FROM Auditoria WHERE fecha" + rango + " ORDER BY fecha", tipoConexion);
        }

        public ReporteDTO reporteCatalogoContpaq()
        {
            // Starts from an empty DTO because the query has no date placeholders, and it runs on
            // the LOCAL default.
            return reporte(new ReporteDTO(), "SELECT idSucursal, tipo, serie, codigoConcepto, idEmpresaContpaq FROM ConfiguracionContpaqi ORDER BY idSucursal, tipo");
        }

        public ReporteDTO reporteCatalogos(ReporteDTO reporteDTO)
        {
            // Expands each table name into the same SELECT. For Linea it produces "SELECT 'Linea'
            // AS catalogo, idLinea AS id, descripcion, estatus FROM Linea". So every listed table
            // needs an id column named id plus its own name, along with descripcion and estatus.
            return reporte(reporteDTO, string.Join(" UNION ALL ", new[] { "Linea", "Sublinea", "Marca", "Categoria", "UnidadMedida", "UnidadCompra" }
                .Select(t => string.Format("SELECT '{0}' AS catalogo, id{0} AS id, descripcion, estatus FROM {0}", t))));
        }

        public ReporteDTO reporteCobrosUsuario(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT x.usuario, x.idFormaPago, f.descripcion AS formaPago, COUNT(*) AS cobros, SUM(x.monto) AS monto FROM Pago x"
                + " LEFT JOIN FormaPago f ON f.idFormaPago = x.idFormaPago WHERE x.fecha" + rango + " GROUP BY x.usuario, x.idFormaPago, f.descripcion", tipoConexion);
        }

        public ReporteDTO reporteColoniaActualizarPrecios(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Not filtered by date: lists active colonias whose costoEnvio matches no row in
            // ParametroColonia.
            return reporte(reporteDTO, "SELECT idColonia, descripcion, codigoPostal FROM Colonia c WHERE estatus = 1"
                + " AND NOT EXISTS (SELECT 1 FROM ParametroColonia x WHERE x.costoEnvio = c.costoEnvio) ORDER BY descripcion", tipoConexion);
        }

        public ReporteDTO reporteCreditos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT r.idCliente, " + nombre + " AS cliente, m.tipo, m.folio, m.montoInicial, m.monto, m.montoFinal, m.fechaCreacion"
                + " FROM MovimientoCredito m JOIN Credito r ON r.idCredito = m.idCredito" + cliente + " WHERE m.fechaCreacion" + rango + " ORDER BY m.fechaCreacion", tipoConexion);
        }

        public ReporteDTO reporteDesempenio(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Counts and totals non-cancelled remisiones per creating user in the range; rows
            // without a user are skipped.
            return reporte(reporteDTO, "SELECT usuarioCreacion AS usuario, COUNT(*) AS pedidos, SUM(total) AS total FROM Remision WHERE estatus <> @cancelada"
                + " AND usuarioCreacion IS NOT NULL AND fechaCreacion" + rango + " GROUP BY usuarioCreacion", tipoConexion);
        }

        public ReporteDTO reporteDespagos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT * FROM Despago WHERE fecha" + rango + " ORDER BY fecha", tipoConexion);
        }

        public ReporteDTO reporteDevoluciones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT folio, elemento, consecutivoElemento, monto, estatus, estatusFinanciero, fechaCreacion FROM Devolucion WHERE fechaCreacion"
                + rango + " ORDER BY fechaCreacion", tipoConexion);
        }

        public ReporteDTO reporteDiasExtra(ReporteDTO reporteDTO)
        {
            // No connection is passed, so reporte uses LOCAL; reporteMovimientosNomina does the
            // same.
            return reporte(reporteDTO, "SELECT e.codigo, " + nombre + " AS empleado, x.fechaDiaExtra, x.monto, x.estatus, x.comentarios FROM DiaExtra x"
                + empleado + " WHERE x.fechaDiaExtra" + rango + " ORDER BY x.fechaDiaExtra");
        }

        public ReporteDTO reporteEmpleados(ReporteDTO reporteDTO)
        {
            // Uses its own employee join because MovimientoSucursal links through idEntidad, not
            // idEmpleado. The inner join keeps only rows whose idEntidad matches an employee, and
            // the codigoModelo filter restricts which movements are listed.
            return reporte(reporteDTO, "SELECT e.codigo, " + nombre + " AS empleado, e.estatus, x.descripcion, x.fechaCreacion FROM MovimientoSucursal x"
                + " JOIN Empleado e ON e.idEmpleado = x.idEntidad LEFT JOIN Persona pe ON pe.idPersona = e.idPersona WHERE x.codigoModelo = 4 AND x.fechaCreacion"
                + rango + " ORDER BY x.fechaCreacion");
        }

        public ReporteDTO reporteFolioRojo(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT * FROM FolioRojo WHERE fechaCreacion" + rango + " ORDER BY fechaCreacion", tipoConexion);
        }

        public ReporteDTO reporteFormasPago(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT x.idFormaPago, f.descripcion AS formaPago, COUNT(*) AS pagos, SUM(x.monto) AS monto FROM Pago x"
                + " LEFT JOIN FormaPago f ON f.idFormaPago = x.idFormaPago WHERE x.fecha" + rango + " GROUP BY x.idFormaPago, f.descripcion", tipoConexion);
        }

        public ReporteDTO reporteFrentes(ReporteDTO reporteDTO, TipoConexion nube)
        {
            // The LEFT JOIN to FlujoRemision yields one row per trip. A frente remision with no
            // trip still appears once, with empty flow columns.
            return reporte(reporteDTO, "SELECT r.consecutivo, r.fechaCreacion, " + nombre + " AS cliente, f.idSucursalFrente, f.numeroViaje, f.estatus, r.total"
                + " FROM Remision r LEFT JOIN FlujoRemision f ON f.idRemision = r.idRemision" + cliente + " WHERE r.esFrente = 1 AND r.fechaCreacion" + rango
                + " ORDER BY r.fechaCreacion", nube);
        }

        public ReporteDTO reporteGenerico(Reporte reporte, TipoConexion tipoConexion)
        {
            // this. is required because the parameter named reporte hides the method. The stored
            // consulta runs with the entity's dates and the other shared parameters.
            return this.reporte(new ReporteDTO { fechaInicio = reporte.fechaInicio, fechaFin = reporte.fechaFin }, reporte.consulta, tipoConexion);
        }

        public ReporteDTO reporteGraficas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Daily series per channel of non-cancelled sales; a day with no sales produces no
            // row.
            return reporte(reporteDTO, "SELECT DATE(fechaCreacion) AS dia, tipo, COUNT(*) AS ventas, SUM(total) AS total FROM (" + vigentes + ") x"
                + " GROUP BY DATE(fechaCreacion), tipo ORDER BY dia", tipoConexion);
        }

        public ReporteDTO reporteImpresionVentaDiaria(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Joins the branch on the idSucursal carried by the ticket and remision union, so
            // totals split by branch description and channel.
            return reporte(reporteDTO, "SELECT s.descripcion AS sucursal, x.tipo, COUNT(*) AS ventas, SUM(x.total) AS total FROM (" + vigentes + ") x" + sucursal
                + " GROUP BY s.descripcion, x.tipo", tipoConexion);
        }

        public ReporteDTO reporteIncidenciasCliente(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT " + nombre + " AS cliente, r.descripcion, r.estatus, r.comentarioEstatus, r.fechaModificacion FROM IncidenciaCliente r"
                + cliente + " WHERE r.fechaModificacion" + rango + " ORDER BY r.fechaModificacion", tipoConexion);
        }

        public ReporteDTO reporteIncidenciasGeneral(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT estatus, COUNT(*) AS incidencias FROM IncidenciaCliente WHERE fechaModificacion" + rango + " GROUP BY estatus", tipoConexion);
        }

        public ReporteDTO reporteMaterialDaniado(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT m.consecutivo, m.cliente, m.fechaCreacion, x.codigoInterno, x.descripcion, x.cantidadDaniada, x.precio"
                + " FROM MaterialDaniado m JOIN ProductoMaterialDaniado x ON x.idMaterialDaniado = m.idMaterialDaniado WHERE m.fechaCreacion" + rango
                + " ORDER BY m.consecutivo, x.renglon", tipoConexion);
        }

        public ReporteDTO reporteMaximosMinimos(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            // Takes the lowest and highest existencia recorded on adjustments in the range, per
            // product across all branches.
            return this.reporte(reporte, "SELECT p.codigoInterno, p.descripcion, MIN(x.existencia) AS minimo, MAX(x.existencia) AS maximo FROM AjustesAlmacen x"
                + producto + " WHERE x.fechaCreacion" + rango + agrupadoProducto, tipoConexion);
        }

        public ReporteDTO reporteMontoVales(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Groups vales by estatus using fechaModificacion, so a vale falls in the range of its
            // last change.
            return reporte(reporteDTO, "SELECT estatus, COUNT(*) AS vales, SUM(monto) AS monto FROM Vale WHERE fechaModificacion" + rango + " GROUP BY estatus", tipoConexion);
        }

        public ReporteDTO reporteMovimientos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Ordered by idAjustesAlmacen instead of by date.
            return reporte(reporteDTO, "SELECT x.concepto, x.idOrigen, s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.cantidad, x.existencia, x.usuarioCreacion,"
                + " x.fechaCreacion FROM AjustesAlmacen x" + producto + sucursal + " WHERE x.fechaCreacion" + rango + " ORDER BY x.idAjustesAlmacen", tipoConexion);
        }

        public ReporteDTO reporteMovimientosNomina(ReporteDTO reporteDTO)
        {
            return reporte(reporteDTO, "SELECT e.codigo, " + nombre + " AS empleado, x.codigoConcepto, x.descripcionConcepto, x.monto, x.fechaMovimiento FROM MovimientoNomina x"
                + empleado + " WHERE x.fechaMovimiento" + rango + " ORDER BY x.fechaMovimiento");
        }

        public ReporteDTO reporteMovimientosTaller(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT x.origen, x.idElemento, x.tipo, x.fecha, o.descripcion AS orden FROM MovimientoTaller x"
                + " LEFT JOIN OrdenTaller o ON o.idOrdenTaller = x.idOrdenTaller WHERE x.fecha" + rango + " ORDER BY x.fecha", tipoConexion);
        }

        public IEnumerable<NotificacionDTO> reporteNotificaciones(bool folioRojoRemision, bool folioRojoTraspaso)
        {
            // Each flag turns on one side of the split. folioRojoRemision keeps rows whose
            // elemento is one of the three Remision values, and folioRojoTraspaso keeps rows whose
            // elemento is not among them. With both flags false nothing is returned.
            return foliosRojos("((@folioRojoRemision AND elemento IN @elementos) OR (@folioRojoTraspaso AND elemento NOT IN @elementos))",
                new { folioRojoRemision, folioRojoTraspaso, elementos = new[] { Elemento.Remision, Elemento.REMISION, Elemento.remision } });
        }

        public IEnumerable<NotificacionDTO> reporteNotificacionesFoliosRojos(string usuarioCreacion)
        {
            return foliosRojos("usuarioCreacion = @usuarioCreacion", new { usuarioCreacion });
        }

        public ReporteDTO reporteOrdenes(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT o.consecutivo, o.tipoOrden, o.surtida, o.cancelada, p.codigoInterno, p.descripcion, x.cantidad, x.cantidadSurtida, x.precioCompraOrden"
                + " FROM Orden o JOIN ProductoOrden x ON x.idOrden = o.idOrden" + producto + " WHERE o.fechaCreacion" + rango + " ORDER BY o.consecutivo", tipoConexion);
        }

        public ReporteDTO reportePedidosChofer(ReporteDTO reporteDTO)
        {
            // Only assignments whose tipoElemento equals @remision are listed, joined to Remision
            // through idElemento.
            return reporte(reporteDTO, "SELECT a.usuario AS chofer, a.numeroViaje, r.consecutivo, " + nombre + " AS cliente, a.fecha FROM AsignacionElemento a"
                + " JOIN Remision r ON r.idRemision = a.idElemento" + cliente + " WHERE a.tipoElemento = @remision AND a.fecha" + rango + " ORDER BY a.usuario, a.fecha");
        }

        public List<CatalogoPedidosQuemados> reportePedidosQuemados(DateTime fechaBase, TipoConexion tipoConexion)
        {
            // Lists unpaid, non-cancelled remisiones with a folio that were created strictly
            // before fechaBase, oldest first. It builds its own parameters because fechaBase is
            // not in parametros.
            return leer<CatalogoPedidosQuemados>("SELECT r.idRemision, r.consecutivo, " + nombre + " AS cliente, r.fechaCreacion, r.total FROM Remision r" + cliente
                + " WHERE r.consecutivo > 0 AND r.pagado = 0 AND r.estatus <> @cancelada AND r.fechaCreacion < @fechaBase ORDER BY r.fechaCreacion",
                new { fechaBase, cancelada = EstatusVentas.CANCELADA }, tipoConexion);
        }

        public ReporteDTO reportePedidosTablero(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // The inner join drops remisiones with no flow row. A remision counts as ENTREGADO
            // through any flow row at @entregado and as PENDIENTE through any other, so one with
            // both kinds of trip appears in both groups. COUNT(DISTINCT) keeps several trips with
            // the same status from counting it twice. GROUP BY 1 groups by the computed estatus.
            return reporte(reporteDTO, "SELECT IF(f.estatus = @entregado, 'ENTREGADO', 'PENDIENTE') AS estatus, COUNT(DISTINCT r.idRemision) AS pedidos FROM Remision r"
                + " JOIN FlujoRemision f ON f.idRemision = r.idRemision WHERE r.estatus <> @cancelada AND r.fechaCreacion" + rango + " GROUP BY 1", tipoConexion);
        }

        public ReporteDTO reportePedidosTableroPagos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Splits non-cancelled remisiones with a folio into PAGADO and PENDIENTE by the pagado
            // flag.
            return reporte(reporteDTO, "SELECT IF(pagado, 'PAGADO', 'PENDIENTE') AS estatus, COUNT(*) AS pedidos, SUM(total) AS total FROM Remision"
                + " WHERE consecutivo > 0 AND estatus <> @cancelada AND fechaCreacion" + rango + " GROUP BY 1", tipoConexion);
        }

        public ReporteDTO reportePorProductoAmbas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Concepts are passed as quoted SQL literals, as movimientosAlmacen requires.
            return movimientosAlmacen(reporteDTO, "'REMISION', 'TICKET'", tipoConexion);
        }

        public ReporteDTO reportePorProductoContabilizar(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Excludes remisiones that already have a DocumentoContpaqi row for elemento
            // @remision. The condition is placed before agrupadoProducto so it stays inside the
            // WHERE clause.
            return reporte(reporteDTO, productosRemision + " AND NOT EXISTS (SELECT 1 FROM DocumentoContpaqi d WHERE d.idElemento = r.idRemision AND d.elemento = @remision)"
                + agrupadoProducto, tipoConexion);
        }

        public ReporteDTO reportePorProductoRemisiones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, productosRemision + agrupadoProducto, tipoConexion);
        }

        public ReporteDTO reportePorProductoTickets(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return movimientosAlmacen(reporteDTO, "'TICKET'", tipoConexion);
        }

        public ReporteDTO reportePorProductoTraspasos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return movimientosAlmacen(reporteDTO, "'TRASPASO'", tipoConexion);
        }

        public ReporteDTO reporteProductoAyB(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            // No date filter; lists products classed A or B per branch.
            return this.reporte(reporte, "SELECT s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.clasificacion, x.existencia FROM ProductoSucursal x" + producto
                + sucursal + " WHERE x.clasificacion IN ('A', 'B') ORDER BY s.descripcion, x.clasificacion, p.codigoInterno", tipoConexion);
        }

        public ReporteDTO reporteProductoFrente(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, productosRemision + " AND r.esFrente = 1" + agrupadoProducto, tipoConexion);
        }

        public ReporteDTO reporteProductos(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            // The LEFT JOIN keeps active products with no Existencia row; for those the existencia
            // sum is NULL.
            return this.reporte(reporte, "SELECT p.codigoInterno, p.codigoBarra, p.descripcion, p.precioCompra, p.precioVenta, SUM(e.existencia) AS existencia FROM Producto p"
                + " LEFT JOIN Existencia e ON e.idProducto = p.idProducto WHERE p.activo GROUP BY p.idProducto ORDER BY p.codigoInterno", tipoConexion);
        }

        public ReporteDTO reporteProductosActualizarPrecios(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Uses only fechaInicio: it lists active products never modified or last modified
            // before that date. fechaFin is ignored.
            return reporte(reporteDTO, "SELECT codigoInterno, descripcion, precioCompra, precioVenta, fechaModificacion FROM Producto WHERE activo"
                + " AND (fechaModificacion IS NULL OR fechaModificacion < @fechaInicio) ORDER BY codigoInterno", tipoConexion);
        }

        public ReporteDTO reportePromociones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Overlap test: a promotion is listed when it starts on or before the range end and
            // ends on or after the range start. So a promotion running across the whole range is
            // included even though neither of its dates falls inside it.
            return reporte(reporteDTO, "SELECT consecutivo, descripcion, precio, fechaInicio, fechaFin, activo FROM Promocion"
                + " WHERE DATE(fechaInicio) <= DATE(@fechaFin) AND DATE(fechaFin) >= DATE(@fechaInicio) ORDER BY fechaInicio", tipoConexion);
        }

        public ReporteDTO reporteRecalculo(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Compares stored existencia with the sum of all adjustments for the same product and
            // branch, with no date limit. It lists pairs that differ by more than 0.0001, so
            // rounding noise is ignored. The inner join leaves out existencias with no adjustments
            // at all.
            return reporte(reporteDTO, "SELECT s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.existencia, SUM(a.cantidad) AS existenciaCalculada FROM Existencia x"
                + producto + sucursal + " JOIN AjustesAlmacen a ON a.idProducto = x.idProducto AND a.idSucursal = x.idSucursal"
                + " GROUP BY x.idExistencia HAVING ABS(x.existencia - SUM(a.cantidad)) > 0.0001", tipoConexion);
        }

        public ReporteDTO reporteReferenciados(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            return this.reporte(reporte, "SELECT x.referencia, f.descripcion AS formaPago, x.elemento, x.consecutivoElemento, x.monto, x.estatus, x.fecha FROM Pago x"
                + " LEFT JOIN FormaPago f ON f.idFormaPago = x.idFormaPago WHERE x.referencia <> '' AND x.fecha" + rango + " ORDER BY x.fecha", tipoConexion);
        }

        public ReporteDTO reporteReferenciadosMal(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Narrows referenced payments to those whose estatus is anything other than
            // SIN_ESTATUS.
            return reporte(reporteDTO, "SELECT referencia, elemento, consecutivoElemento, monto, estatus, fecha FROM Pago WHERE referencia <> '' AND estatus <> @sinEstatus"
                + " AND fecha" + rango + " ORDER BY fecha", tipoConexion);
        }

        public ReporteDTO reporteRemisionesCanceladas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT r.consecutivo, " + nombre + " AS cliente, r.total, r.motivoCancelacion, r.fechaCreacion FROM Remision r" + cliente
                + " WHERE r.estatus = @cancelada AND r.fechaCreacion" + rango + " ORDER BY r.fechaCreacion", tipoConexion);
        }

        public IEnumerable<CatalogoPedidosCliente> reporteRemisionesPorCliente(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Returns typed rows through leer instead of a DataTable, with clients sorted by
            // total, largest first.
            return leer<CatalogoPedidosCliente>("SELECT r.idCliente, " + nombre + " AS cliente, COUNT(*) AS pedidos, SUM(r.total) AS total FROM Remision r" + cliente
                + " WHERE r.consecutivo > 0 AND r.estatus <> @cancelada AND r.fechaCreacion" + rango + " GROUP BY r.idCliente, cliente ORDER BY total DESC",
                parametros(reporteDTO), tipoConexion);
        }

        public IEnumerable<CatalogoPedidosCliente> reporteRemisionesPorClienteProducto(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // COUNT(DISTINCT r.idRemision) counts remisiones per client and product, so several
            // lines of one product on the same remision count once.
            return leer<CatalogoPedidosCliente>("SELECT r.idCliente, " + nombre + " AS cliente, x.codigoInterno, x.descripcion, COUNT(DISTINCT r.idRemision) AS pedidos,"
                + " SUM(x.cantidad) AS cantidad, SUM(x.cantidad * x.precio) AS total FROM Remision r JOIN ProductoRemision x ON x.idRemision = r.idRemision" + cliente
                + " WHERE r.estatus <> @cancelada AND r.fechaCreacion" + rango + " GROUP BY r.idCliente, cliente, x.idProducto, x.codigoInterno, x.descripcion",
                parametros(reporteDTO), tipoConexion);
        }

        public ReporteDTO reporteReorden(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Only negative adjustments in the range are joined, and they are negated into
            // salidas. A product is listed when its current stock is below that outflow. Example:
            // existencia 10 with adjustments of -4 and -8 gives salidas 12, so the product is
            // listed.
            return reporte(reporteDTO, "SELECT s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.existencia, SUM(-a.cantidad) AS salidas FROM Existencia x"
                + producto + sucursal + " JOIN AjustesAlmacen a ON a.idProducto = x.idProducto AND a.idSucursal = x.idSucursal AND a.cantidad < 0 AND a.fechaCreacion" + rango
                + " GROUP BY x.idExistencia HAVING x.existencia < SUM(-a.cantidad) ORDER BY s.descripcion, p.codigoInterno", tipoConexion);
        }

        public ReporteDTO reporteRetiros(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT x.identificador, s.descripcion AS sucursal, x.monto, x.concepto, x.usuarioReportar, x.usuarioCreacion, x.fechaCreacion FROM Retiro x"
                + sucursal + " WHERE x.fechaCreacion" + rango + " ORDER BY x.fechaCreacion", tipoConexion);
        }

        public ReporteDTO reporteSaldoFavor(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // saldoActual is the balance's current value, repeated on every movement row.
            return reporte(reporteDTO, "SELECT r.idCliente, " + nombre + " AS cliente, m.tipo, m.monto, m.referencia, r.saldoActual, m.fechaCreacion FROM MovimientoSaldoFavor m"
                + " JOIN SaldoFavor r ON r.idSaldoFavor = m.idSaldoFavor" + cliente + " WHERE m.fechaCreacion" + rango + " ORDER BY m.fechaCreacion", tipoConexion);
        }

        public ReporteDTO reporteSeguimientoEnvio(ReporteDTO reporteDTO, TipoConexion nube)
        {
            // The inner join keeps only envios linked to an existing remision.
            return reporte(reporteDTO, "SELECT x.idEnvio, r.consecutivo, " + nombre + " AS cliente, x.numeroViaje, x.tipo, x.estatus, x.fechaCreacion, x.fechaPago FROM Envio x"
                + " JOIN Remision r ON r.idRemision = x.idRemision" + cliente + " WHERE x.fechaCreacion" + rango + " ORDER BY x.fechaCreacion", nube);
        }

        public ReporteDTO reporteTicketsCancelados(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT idSucursal, consecutivo, monto, fechaCreacion FROM Ticket WHERE estatus = @cancelada AND fechaCreacion" + rango
                + " ORDER BY fechaCreacion", tipoConexion);
        }

        public ReporteDTO reporteTicketsRemisionesCancelaciones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Built on ventas rather than vigentes, so cancelled sales stay in. SUM(estatus =
            // @cancelada) counts them because the comparison yields 1 or 0. Example: tickets of
            // 100, 50 and 20 with the 50 cancelled give ventas 3, total 170, canceladas 1 and
            // montoCancelado 50.
            return reporte(reporteDTO, "SELECT tipo, COUNT(*) AS ventas, SUM(total) AS total, SUM(estatus = @cancelada) AS canceladas,"
                + " SUM(IF(estatus = @cancelada, total, 0)) AS montoCancelado FROM (" + ventas + ") x GROUP BY tipo", tipoConexion);
        }

        public ReporteDTO reporteTraspasos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Sucursal is joined twice, under so and sd, to name the origin and destination
            // branches. There is one row per product line, in idTraspaso order.
            return reporte(reporteDTO, "SELECT t.consecutivo, so.descripcion AS origen, sd.descripcion AS destino, t.estatus, p.codigoInterno, p.descripcion, x.cantidad, t.fechaCreacion"
                + " FROM Traspaso t JOIN ProductoTraspaso x ON x.idTraspaso = t.idTraspaso" + producto + " LEFT JOIN Sucursal so ON so.idSucursal = t.idSucursalOrigen"
                + " LEFT JOIN Sucursal sd ON sd.idSucursal = t.idSucursalDestino WHERE t.fechaCreacion" + rango + " ORDER BY t.idTraspaso", tipoConexion);
        }

        public ReporteDTO reporteUsoInterno(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Lists product lines of internal uses with cancelado 0; the branch comes from the
            // header u.
            return reporte(reporteDTO, "SELECT u.idUsoInterno, u.tipo, s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.cantidad, u.fechaCreacion FROM UsoInterno u"
                + " JOIN ProductoUsoInterno x ON x.idUsoInterno = u.idUsoInterno" + producto + " LEFT JOIN Sucursal s ON s.idSucursal = u.idSucursal"
                + " WHERE u.cancelado = 0 AND u.fechaCreacion" + rango + " ORDER BY u.idUsoInterno", tipoConexion);
        }

        public ReporteDTO reporteVales(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT x.referencia, x.origen, x.monto, x.estatus, x.comentarioEstatus, s.descripcion AS sucursal, x.fechaModificacion FROM Vale x"
                + sucursal + " WHERE x.fechaModificacion" + rango + " ORDER BY x.fechaModificacion", tipoConexion);
        }

        public ReporteDTO reporteValorInventario(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Rows with zero stock are skipped, and a negative existencia yields a negative valor.
            return reporte(reporteDTO, "SELECT s.descripcion AS sucursal, p.codigoInterno, p.descripcion, x.existencia, p.precioCompra, x.existencia * p.precioCompra AS valor"
                + " FROM Existencia x" + producto + sucursal + " WHERE x.existencia <> 0 ORDER BY s.descripcion, p.codigoInterno", tipoConexion);
        }

        public ReporteDTO reporteVentaAtipica(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return reporte(reporteDTO, "SELECT * FROM VentaAtipica WHERE fecha" + rango + " ORDER BY fecha", tipoConexion);
        }

        public ReporteDTO reporteVentas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Lists non-cancelled tickets and remisiones in the range, oldest first.
            return reporte(reporteDTO, vigentes + " ORDER BY fechaCreacion", tipoConexion);
        }
    }
}
