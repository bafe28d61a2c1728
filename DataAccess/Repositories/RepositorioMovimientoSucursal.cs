using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioMovimientoSucursal : RepositorioBase, IRepositorioMovimientoSucursal
    {
        public int actualizarExistencia(long idSucursal)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion)
        {
            return agregar(movimientoSucursal, tipoConexion);
        }

        public long entityUpdate(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion)
        {
            return actualizar(movimientoSucursal, tipoConexion);
        }

        public IEnumerable<Envio> enviosSucursal(long idSucursal, TipoConexion baseDatabase)
        {
            throw new NotImplementedException();
        }

        public void insertarRemisionesLectura(IEnumerable<RemisionSucursal> remisionesSucursal, long idSucursal)
        {
            throw new NotImplementedException();
        }

        public bool insertarRemisionesValidar(IEnumerable<RemisionSucursal> remisionesSucursal, long idSucursal)
        {
            throw new NotImplementedException();
        }

        public void insertarTraspasoLectura(IEnumerable<TraspasoSucursal> traspasosSucursal, long idSucursal)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoInventarioSucursales> inventarioSucursal(bool mostrarPrecioSucursal)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<MovimientoSucursal> listaMovimientos(ModoMovimiento modoMovimiento, int identificador, TipoConexion tipoConexion)
        {
            return leer<MovimientoSucursal>(
                "SELECT * FROM MovimientoSucursal WHERE modoMovimiento = @modoMovimiento AND codigoModelo = @identificador ORDER BY idMovimientoSucursal",
                new { modoMovimiento, identificador }, tipoConexion);
        }

        public DataTable preciosSucursal()
        {
            throw new NotImplementedException();
        }

        public void registrarRemisionSucursalFaltantes(List<RemisionSucursal> remisionesRegistrar, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<RemisionSucursal> remisionesNoExistentes(IEnumerable<RemisionSucursal> remisiones, long idSucursal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<RemisionSucursal> remisionesSucursal(DateTime fecha, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<RemisionSucursal> remisionesSucursalPorCliente(long idCliente, TipoConexion baseDatosRemota)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TraspasoSucursal> traspasosSucursal(DateTime fecha, int consecutivo, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool validarEjecucionExistente(long idMovimientoSucursal, TipoConexion tipoConexion)
        {
            return primero<long>(
                "SELECT COUNT(*) FROM MovimientoSucursal WHERE idMovimientoSucursal = @idMovimientoSucursal",
                new { idMovimientoSucursal }, tipoConexion) > 0;
        }

        public List<ValidarEnvioSucursal> validarEnvios(IEnumerable<Envio> enviosSucursal, long idSucursal)
        {
            throw new NotImplementedException();
        }

        public DataTable validarOT(long idSucursal)
        {
            throw new NotImplementedException();
        }
    }
}
