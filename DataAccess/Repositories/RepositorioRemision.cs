using Common.Controles;
using Common.Entities;
using Common.Facturacion40;
using Common.Listados;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioRemision : IRepositorioRemision
    {
        public void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, long idTipoRemision)
        {
            throw new System.NotImplementedException();
        }

        public List<CardControlSimple> asignacionesUsuario(string usuario)
        {
            throw new System.NotImplementedException();
        }

        public int asignarElemento(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Remision buscar(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int cambiarDatos(Remision remision, bool cambiarEnvioExpress, bool envioDomingo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long cancelar(Remision remision)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int eliminarComentarios(long idComentarioRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int generarRemision(Remision remision, string comentarios)
        {
            throw new System.NotImplementedException();
        }

        public RemisionDTO guardar(Remision remision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarComentarios(ComentarioRemision comentario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, double montoDivision, double abono, double restante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int numeroViajesActual(long idRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, TipoConexion tipoConexion, bool soloLectura)
        {
            throw new System.NotImplementedException();
        }

        public FlujoPedido obtenerFlujoRemision(long idRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool pagar(long idRemision, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoRemision registrarFlujo(Remision remision, bool esEnvio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long rehabilitar(Remision remision)
        {
            throw new System.NotImplementedException();
        }

        public bool remisionImpresa(long idRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoRemision replicarFlujo(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
