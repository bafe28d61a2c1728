using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioReporte : IRepositorioReporte
    {
        public ReporteDTO buscarSaldoClienteCredito(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO consultaLibre(string consulta, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO graficaCanales(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO graficaLogistica(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, DataTable> graficaPedidosLocalesFrentes(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public DataTable informacionPendientesEntregados(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO inventarioNegativo(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<string> obtenerUsuariosDesempenio(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<string> obtenerUsuariosLogistica(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteAdquisiciones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteAndamiosTablero(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteAuditoria(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteCatalogoContpaq()
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteCatalogos(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteCobrosUsuario(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteColoniaActualizarPrecios(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteCreditos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteDesempenio(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteDespagos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteDevoluciones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteDiasExtra(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteEmpleados(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteFolioRojo(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteFormasPago(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteFrentes(ReporteDTO reporteDTO, TipoConexion nube)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteGenerico(Reporte reporte, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteGraficas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteImpresionVentaDiaria(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteIncidenciasCliente(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteIncidenciasGeneral(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteMaterialDaniado(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteMaximosMinimos(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteMontoVales(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteMovimientos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteMovimientosNomina(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteMovimientosTaller(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<NotificacionDTO> reporteNotificaciones(bool folioRojoRemision, bool folioRojoTraspaso)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<NotificacionDTO> reporteNotificacionesFoliosRojos(string usuarioCreacion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteOrdenes(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePedidosChofer(ReporteDTO reporteDTO)
        {
            throw new NotImplementedException();
        }

        public List<CatalogoPedidosQuemados> reportePedidosQuemados(DateTime fechaBase, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePedidosTablero(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePedidosTableroPagos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePorProductoAmbas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePorProductoContabilizar(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePorProductoRemisiones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePorProductoTickets(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePorProductoTraspasos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteProductoAyB(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteProductoFrente(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteProductos(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteProductosActualizarPrecios(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reportePromociones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteRecalculo(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteReferenciados(ReporteDTO reporte, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteReferenciadosMal(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteRemisionesCanceladas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoPedidosCliente> reporteRemisionesPorCliente(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoPedidosCliente> reporteRemisionesPorClienteProducto(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteReorden(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteRetiros(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteSaldoFavor(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteSeguimientoEnvio(ReporteDTO reporteDTO, TipoConexion nube)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteTicketsCancelados(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteTicketsRemisionesCancelaciones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteTraspasos(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteUsoInterno(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteVales(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteValorInventario(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteVentaAtipica(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public ReporteDTO reporteVentas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
