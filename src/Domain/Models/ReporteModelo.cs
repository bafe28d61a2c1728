using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    /// <summary>
    /// Facade over RepositorioReporte. Most methods forward the inherited tipoConexion, but some
    /// force the cloud connection and some pass none, so changing tipoConexion does not reroute
    /// those.
    /// </summary>
    public class ReporteModelo : ModoConexion
    {
        IRepositorioReporte repositorioReporte;
        /// <summary>
        /// Constructor
        /// </summary>
        public ReporteModelo()
        {
            repositorioReporte = new RepositorioReporte();
        }

        ///<summary>
        /// Método que obtiene la lista de los productos que necesitan recalculo
        ///</summary>
        public ReporteDTO reporteRecalculo(ReporteDTO reporteDTO)
        {
            // Forwards the request DTO with tipoConexion. The returned ReporteDTO comes straight
            // from the repository.
            return repositorioReporte.reporteRecalculo(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de reorden
        ///</summary>
        public ReporteDTO reporteReorden(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteReorden(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de ventas
        ///</summary>
        public ReporteDTO reporteVentas(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteVentas(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte generico
        ///</summary>
        public ReporteDTO reporteGenerico(Reporte reporte)
        {
            // Unlike its neighbours, this takes a Reporte entity rather than a ReporteDTO.
            return repositorioReporte.reporteGenerico(reporte, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de productoss
        ///</summary>
        public ReporteDTO reporteProductos(ReporteDTO reporte)
        {
            return repositorioReporte.reporteProductos(reporte, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de productos de AyB
        ///</summary>
        public ReporteDTO reporteProductoAyB(ReporteDTO reporte)
        {
            return repositorioReporte.reporteProductoAyB(reporte, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de maximos y minimos
        ///</summary>
        public ReporteDTO reporteMaximosMinimos(ReporteDTO reporte)
        {
            return repositorioReporte.reporteMaximosMinimos(reporte, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de referenciados
        ///</summary>
        public ReporteDTO reporteReferenciados(ReporteDTO reporte)
        {
            return repositorioReporte.reporteReferenciados(reporte, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de valor de inventario
        ///</summary>
        public ReporteDTO reporteValorInventario(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteValorInventario(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de tickets canceladoss
        ///</summary>
        public ReporteDTO reporteTicketsCancelados(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteTicketsCancelados(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de remisiones canceladas
        ///</summary>
        public ReporteDTO reporteRemisionesCanceladas(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteRemisionesCanceladas(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve la informacion para el reporte de tickets remisiones y cancelaciones
        ///</summary>
        public ReporteDTO reporteTicketsRemisionesCancelaciones(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteTicketsRemisionesCancelaciones(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de devoluciones
        ///</summary>
        public ReporteDTO reporteDevoluciones(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteDevoluciones(reporteDTO, tipoConexion);
        }
        /// <summary>
		/// Método que devuelve el reporte de pedidos por cliente
		/// </summary>
        public IEnumerable<CatalogoPedidosCliente> reporteRemisionesPorCliente(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteRemisionesPorCliente(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de pedidos por producto remisiones
        ///</summary>
        public ReporteDTO reportePorProductoRemisiones(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePorProductoRemisiones(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de pedidos por producto traspasos
        ///</summary>
        public ReporteDTO reportePorProductoTraspasos(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePorProductoTraspasos(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de pedidos por producto tickets
        ///</summary>
        public ReporteDTO reportePorProductoTickets(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePorProductoTickets(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de pedidos por producto por contabilizar
        ///</summary>
        public ReporteDTO reportePorProductoContabilizar(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePorProductoContabilizar(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de movimientos
        ///</summary>
        public ReporteDTO reporteMovimientos(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteMovimientos(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de movimientos de taller
        ///</summary>
        public ReporteDTO reporteMovimientosTaller(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteMovimientosTaller(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de ordenes
        ///</summary>
        public ReporteDTO reporteOrdenes(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteOrdenes(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de formas de pago
        ///</summary>
        public ReporteDTO reporteFormasPago(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteFormasPago(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte seguimiento envio
        ///</summary>
        public ReporteDTO reporteSeguimientoEnvio(ReporteDTO reporteDTO)
        {
            // Always queries TipoConexion.Nube, whatever tipoConexion is set on this model.
            return repositorioReporte.reporteSeguimientoEnvio(reporteDTO, TipoConexion.Nube);
        }

        ///<summary>
        ///Método que devuelve el reporte de pedidos para chofer
        ///</summary>
        public ReporteDTO reportePedidosChofer(ReporteDTO reporteDTO)
        {
            // No connection argument is passed, so tipoConexion has no effect on this report.
            return repositorioReporte.reportePedidosChofer(reporteDTO);
        }
        ///<summary>
        ///Método que devuelve la informacion del reporte para graficar con highcharts
        ///</summary>
        public ReporteDTO reporteGraficas(ReporteDTO reporteDTO)
        {
            // Supplies the data behind the charts and forwards tipoConexion.
            return repositorioReporte.reporteGraficas(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve la informacion del reporte de venta atipica
        ///</summary>
        public ReporteDTO reporteVentaAtipica(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteVentaAtipica(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve la informacion del reporte de traspasos
        ///</summary>
        public ReporteDTO reporteTraspasos(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteTraspasos(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve el reporte material daniado
        ///</summary>
        public ReporteDTO reporteMaterialDaniado(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteMaterialDaniado(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve el reporte de pedidos del tablero
        ///</summary>
        public ReporteDTO reportePedidosTablero(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePedidosTablero(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve el reporte de venta diaria para impresion
        ///</summary>
        public ReporteDTO reporteImpresionVentaDiaria(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteImpresionVentaDiaria(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve el reporte de vales de transito
        ///</summary>
        public ReporteDTO reporteVales(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteVales(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve el reporte de promociones
        ///</summary>
        public ReporteDTO reportePromociones(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePromociones(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo para obtener la info de los reportes de las incidencias del cliente
        /// </summary>
        public ReporteDTO reporteIncidenciasCliente(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteIncidenciasCliente(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo para obtener la info de los reportes de las incidencias
        /// </summary>
        public ReporteDTO reporteIncidenciasGeneral(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteIncidenciasGeneral(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Metodo para el reporte de los saldo a favor reporte de los pedidos
        ///</summary>
        public ReporteDTO reporteSaldoFavor (ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteSaldoFavor(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo que me busca la tabla de los datos
        /// </summary>
        public ReporteDTO reporteCreditos(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteCreditos(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo que me busca los retiros
        /// </summary> 
        public ReporteDTO reporteRetiros(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteRetiros(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Método que devuelve el reporte de pagos de tablero
        /// </summary>
        public ReporteDTO reportePedidosTableroPagos(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reportePedidosTableroPagos(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Métoda para obtener los cobros diarios por usuario
        /// </summary>
        public ReporteDTO reporteCobrosUsuario(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteCobrosUsuario(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Método que devuelve la info de los catalogos
        /// </summary>
        public ReporteDTO reporteCatalogos(ReporteDTO reporteDTO)
        {
            // No connection argument is passed, so this catalog report ignores tipoConexion.
            return repositorioReporte.reporteCatalogos(reporteDTO);
        }

        ///<summary>
        ///Método que devuelve el reporte de adquisiciones
        ///</summary>
        public ReporteDTO reporteAdquisiciones(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteAdquisiciones(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Métoda para obtener los monto vales
        /// </summary>
        public ReporteDTO reporteMontoVales(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteMontoVales(reporteDTO, tipoConexion);
        }
        ///<summary>
        /// Método que devuelve el reporte de uso interno
        ///</summary>
        public ReporteDTO reporteUsoInterno(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteUsoInterno(reporteDTO, tipoConexion);
        }
        /// <summary>
		/// Método que devuelve el reporte de pedidos por cliente producto
		/// </summary>
        public IEnumerable<CatalogoPedidosCliente> reporteRemisionesPorClienteProducto(ReporteDTO reporteDTO)
        {
            // Same return shape as reporteRemisionesPorCliente, a list of CatalogoPedidosCliente,
            // but split by product.
            return repositorioReporte.reporteRemisionesPorClienteProducto(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo que me busca los reportes de la auditoria
        /// </summary>
        public ReporteDTO reporteAuditoria(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteAuditoria(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo que me busca las notificaciones por error de Folio rojo
        /// </summary>
        public IEnumerable<NotificacionDTO> reporteNotificaciones(bool folioRojoRemision, bool folioRojoTraspaso)
        {
            return repositorioReporte.reporteNotificaciones(folioRojoRemision, folioRojoTraspaso);
        }

        /// <summary>
        /// Forwards a ReporteDTO with tipoConexion. Use reporteNotificaciones for the notification
        /// list instead.
        /// </summary>
        public ReporteDTO reporteFolioRojo(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteFolioRojo(reporteDTO, tipoConexion);
        }

        ///<summary>
        /// Método que obtiene la lista de las cuentas de contpaq, utilizado en la contabilidad
        ///</summary>
        public ReporteDTO reporteCatalogoContpaq()
        {
            // Takes no input and no connection, so it always uses the repository's own connection
            // choice.
            return repositorioReporte.reporteCatalogoContpaq();
        }
        ///<summary>
        ///Método que devuelve la informacion de una consulta libre SQL
        ///</summary>
        public ReporteDTO consultaLibre(string consulta)
        {
            // The query text from the caller is forwarded unchanged and runs on this model's
            // tipoConexion.
            return repositorioReporte.consultaLibre(consulta, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve la informacion del reporte de saldo factura credito
        ///</summary>
        public ReporteDTO buscarSaldoClienteCredito(ReporteDTO reporteDTO)
        {
            // No connection argument, so tipoConexion has no effect here.
            return repositorioReporte.buscarSaldoClienteCredito(reporteDTO);
        }

        ///<summary>
        ///Métodod para obtener los movimientos de nómina
        ///</summary>
        public ReporteDTO reporteMovimientosNomina(ReporteDTO reporteDTO)
        {
            // Payroll movements are fetched without a connection argument.
            return repositorioReporte.reporteMovimientosNomina(reporteDTO);
        }

        ///<summary>
        ///Métodod para obtener los dias extra
        ///</summary>
        public ReporteDTO reporteDiasExtra(ReporteDTO reporteDTO)
        {
            // No connection argument is passed for extra days.
            return repositorioReporte.reporteDiasExtra(reporteDTO);
        }

        ///<summary>
        ///Métodod para obtener los empleados dados de alta y de baja
        ///</summary>
        public ReporteDTO reporteEmpleados(ReporteDTO reporteDTO)
        {
            // Employee hires and terminations are fetched without a connection argument.
            return repositorioReporte.reporteEmpleados(reporteDTO);
        }

        ///<summary>
        ///Método que devuelve el reporte de pedidos por producto AMBAS
        ///</summary>
        public ReporteDTO reportePorProductoAmbas(ReporteDTO reporteDTO)
        {
            // Covers both product report variants in one call and forwards tipoConexion.
            return repositorioReporte.reportePorProductoAmbas(reporteDTO, tipoConexion);
        }
        // Grafica del tablero
        ///<summary>
        /// Método que devuelve la informacion del reporte de andamios del tablero
        ///</summary>
        public ReporteDTO reporteAndamiosTablero(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteAndamiosTablero(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve la informacion del reporte de que tantos productos les falta actualizar precio
        ///</summary>
        public ReporteDTO reporteProductosActualizarPrecios(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteProductosActualizarPrecios(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve el reporte de colonias que no estan actualizadas a los precios de la lista
        ///</summary>
        public ReporteDTO reporteColoniaActualizarPrecios(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteColoniaActualizarPrecios(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Metodo que me busca los referenciado en el estatus mal
        /// </summary>
        public ReporteDTO reporteReferenciadosMal(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteReferenciadosMal(reporteDTO, tipoConexion);
        }

        /// <summary>
        /// Metodo que me busca el reporte de despagos
        /// </summary>
        public ReporteDTO reporteDespagos(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteDespagos(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Metodo que busca las existencias en negativo
        /// </summary>
        public ReporteDTO inventarioNegativo(ReporteDTO reporteDTO)
        {
            // Forwards the DTO with tipoConexion. The repository decides what counts as negative
            // stock.
            return repositorioReporte.inventarioNegativo(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Obtiene el reporte de los pedidos quemados
        /// </summary>
        public List<CatalogoPedidosQuemados> reportePedidosQuemados(DateTime fechaBase)
        {
            // Takes only a base date rather than a ReporteDTO and returns a typed list.
            return repositorioReporte.reportePedidosQuemados(fechaBase, tipoConexion);
        }

        ///<summary>
        /// Método que devuelve la informacion del reporte de producto frente
        ///</summary>
        public ReporteDTO reporteProductoFrente(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteProductoFrente(reporteDTO, tipoConexion);
        }

        ///<summary>
        ///Método que devuelve la informacion del reporte de frente
        ///</summary>
        public ReporteDTO reporteFrentes(ReporteDTO reporteDTO)
        {
            // Always queries TipoConexion.Nube, regardless of this model's tipoConexion.
            return repositorioReporte.reporteFrentes(reporteDTO, TipoConexion.Nube);
        }

        ///<summary>
        /// Método que retorna las notificaciones de los folios rojos
        ///</summary>
        public IEnumerable<NotificacionDTO> reporteNotificacionesFoliosRojos(string usuarioCreacion)
        {
            // Filtered by the creating user's name. No connection is passed.
            return repositorioReporte.reporteNotificacionesFoliosRojos(usuarioCreacion);
        }
        /// <summary>
        /// Métoda para obtener los datos del reporte del desempeño por usuario
        /// </summary>
        public ReporteDTO reporteDesempenio(ReporteDTO reporteDTO)
        {
            return repositorioReporte.reporteDesempenio(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Métoda para obtener la lista de usuarios del reporte de desempenio
        /// </summary>
        public List<string> obtenerUsuariosDesempenio(ReporteDTO reporteDTO)
        {
            // Returns only user names, used to populate the performance report's user list.
            return repositorioReporte.obtenerUsuariosDesempenio(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Métoda para obtener la información de la gráfica de logística
        /// </summary>
        public ReporteDTO graficaLogistica(ReporteDTO reporteDTO)
        {
            return repositorioReporte.graficaLogistica(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Métoda para obtener la información de la gráfica de canales
        /// </summary>
        public ReporteDTO graficaCanales(ReporteDTO reporteDTO)
        {
            return repositorioReporte.graficaCanales(reporteDTO, tipoConexion);
        }
        /// <summary>
        /// Métoda para obtener la lista de usuarios de logística
        /// </summary>
        public List<string> obtenerUsuariosLogistica(ReporteDTO reporteDTO)
        {
            // Returns only user names for logistics, on this model's tipoConexion.
            return repositorioReporte.obtenerUsuariosLogistica(reporteDTO, tipoConexion);
        }
        public Dictionary<string, DataTable> graficaPedidosLocalesFrentes(ReporteDTO reporteDTO)
        {
            // Returns several tables keyed by name in one dictionary. No connection argument is
            // passed.
            return repositorioReporte.graficaPedidosLocalesFrentes(reporteDTO);
        }
        /// <summary>
        /// Métoda para obtener el reporte de pedidos pendiente y entregados
        /// </summary>
        /// <param name="reporteDTO"></param>
        /// <returns></returns>
        public DataTable informacionPendientesEntregados(ReporteDTO reporteDTO)
        {
            // Returns a raw DataTable, and no connection argument is passed.
            return repositorioReporte.informacionPendientesEntregados(reporteDTO);
        }
    }
}
