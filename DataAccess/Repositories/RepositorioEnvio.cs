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
    public class RepositorioEnvio : IRepositorioEnvio
    {
        public int actualizarNumeroImpresionEnvioRemision(long idEnvio, long idRemision, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<InformacionEnvioDTO> buscarEnvioExistente(EnvioDTO envioDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public DataTable buscarEnviosCobro(long idSucusal, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Remision buscarRemisionEnvio(RemisionDTO remisionDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void cambiarEstatusBloqueo(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void cambiarEstatusCargado(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void cambiarEstatusCliente(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void cambiarEstatusEnRuta(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void cambiarEstatusEntregado(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int cambiarEstatusImpreso(long idEnvio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool cambiarEstatusPago(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool cambiarEstatusPorEliminarEnvioCobro(Envio envio, long idSucursal, int cuantosEnviosExistentes, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void cambiarEstatusProceso(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int eliminarEnvioExistente(long idRemision, TipoEnvio tipoEnvio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(Envio envio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long insertarEnvioValidacion(Envio envio, bool insertarEnvio, bool insertarProductos, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int numeroViajesActual(long idRemision, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Envio obtenerEnvioPorConsecutivo(EnvioDTO envioDTO, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public FlujoPedido obtenerEstatusEnvio(long idEnvio, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Envio obtenerInformacionEnvio(long idEnvio, bool vieneDeVentana, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoEnvio> pedidosEnviados(long idSucursalOrigen, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion, bool buscarCancelados, int consecutivo)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoEnvio> pedidosRecibidos(long idSucursalDestino, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion, int consecutivo)
        {
            throw new NotImplementedException();
        }

        public int regresarFlujoRemisiones(long idEnvio, FlujoPedido estatus, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int replicarEnvioViaje(long idEnvio, long idRemision, int numeroViajes, bool esFaltante, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
