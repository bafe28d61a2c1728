using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Domain.Models
{
    /// <summary>
    /// Handles sync operations between branch databases. Only guardar, listaMovimientos, actualizar
    /// and validarEjecucionExistente use tipoConexion; the other methods pass explicit connections.
    /// </summary>
    public class MovimientoSucursalModelo: ModoConexion
    {
        //consumiendo repositorio de datos
        private IRepositorioMovimientoSucursal repositorioMovimientoSucursal;

        //Models
        EnvioModelo envioModelo = new EnvioModelo();
        OrdenModelo ordenModelo = new OrdenModelo();
        AuditoriaModelo auditoriaModelo = new AuditoriaModelo();

        public MovimientoSucursalModelo()
        {
            repositorioMovimientoSucursal = new RepositorioMovimientoSucursal();
        }

        /// <summary>
        /// Always inserts through entityAdd, even for a movement that already has an id.
        /// </summary>
        public long guardar(MovimientoSucursal movimientoSucursal)
        {
            return repositorioMovimientoSucursal.entityAdd(movimientoSucursal,this.tipoConexion);
        }

        public IEnumerable<MovimientoSucursal> listaMovimientos(Common.ValueObjects.ModoMovimiento modoMovimiento, int identificador)
        {
            return repositorioMovimientoSucursal.listaMovimientos(modoMovimiento, identificador, this.tipoConexion);
        }

        public long actualizar(MovimientoSucursal movimientoSucursal)
        {
            return repositorioMovimientoSucursal.entityUpdate(movimientoSucursal, this.tipoConexion);
        }

        public bool validarEjecucionExistente(long idMovimientoSucursal)
        {
            return this.repositorioMovimientoSucursal.validarEjecucionExistente(idMovimientoSucursal, this.tipoConexion);
        }
        /// <summary>
        /// Reads the day's remissions from BaseDatabase. Only after insertarRemisionesValidar
        /// succeeds does it fill in the missing ones on both connections and record the read.
        /// </summary>
        public void registrarRemisionSucursal(DateTime fecha, long idSucursal)
        {            
            var remisionesSucursal = this.remisionesSucursal(fecha, Common.ValueObjects.TipoConexion.BaseDatabase);
            if (remisionesSucursal.Count() > 0)
            {
                var remisionesInsertadas = this.repositorioMovimientoSucursal.insertarRemisionesValidar(remisionesSucursal, idSucursal);
                if (remisionesInsertadas)
                {
                    this.procesarRemisionesFaltantes(remisionesSucursal, idSucursal, Common.ValueObjects.TipoConexion.BaseDatabase);
                    this.procesarRemisionesFaltantes(remisionesSucursal, idSucursal, Common.ValueObjects.TipoConexion.BaseDatosRemota);

                    // Any exception is discarded. The missing-remission inserts above are already
                    // written and stay in place.
                    try
                    {
                        this.repositorioMovimientoSucursal.insertarRemisionesLectura(remisionesSucursal, idSucursal);
                    }
                    catch (Exception ex)
                    {

                    }
                }

             }
        }

        /// <summary>
        /// Registers only the remissions that the repository reports as absent on the given
        /// connection, matched by idRemision.
        /// </summary>
        private void procesarRemisionesFaltantes(IEnumerable<RemisionSucursal> remisiones, long idSucursal, Common.ValueObjects.TipoConexion tipoConexion)
        {
            var remisionesFaltantes = this.repositorioMovimientoSucursal.remisionesNoExistentes(remisiones, idSucursal, tipoConexion);
            if (remisionesFaltantes.Count() > 0)
            {
                var listaIdRemision = remisionesFaltantes.Select(x => x.idRemision).ToList();
                // The full records come from the input list; remisionesFaltantes is used only for
                // its ids.
                var remisionesRegistrar = remisiones.Where(x => listaIdRemision.Contains(x.idRemision)).ToList();
                if (remisionesRegistrar == null || remisionesRegistrar.Count() == 0)
                    return;
                this.repositorioMovimientoSucursal.registrarRemisionSucursalFaltantes(remisionesRegistrar, tipoConexion);
            }
        }

        public IEnumerable<RemisionSucursal> remisionesSucursal(DateTime fecha, Common.ValueObjects.TipoConexion tipoConexion)
        {
            return this.repositorioMovimientoSucursal.remisionesSucursal(fecha, tipoConexion);
        }

        public IEnumerable<RemisionSucursal> remisionesSucursalPorCliente(long idCliente)
        {
            return this.repositorioMovimientoSucursal.remisionesSucursalPorCliente(idCliente, Common.ValueObjects.TipoConexion.BaseDatosRemota);
        }

        /// <summary>
        /// Reads the day's transfers from BaseDatabase with consecutivo 0 and records the read. Any
        /// failure while recording is discarded.
        /// </summary>
        public void registrarTraspasoSucursal(DateTime fecha, long idSucursal)
        {
            var traspasosSucursal = this.traspasoSucursal(fecha, 0, Common.ValueObjects.TipoConexion.BaseDatabase);
            if (traspasosSucursal.Count() > 0)
            {                                
                try
                {
                    this.repositorioMovimientoSucursal.insertarTraspasoLectura(traspasosSucursal, idSucursal);
                }
                catch (Exception ex)
                {
                }
            }
        }
        public IEnumerable<TraspasoSucursal> traspasoSucursal(DateTime fecha,int consecutivo, Common.ValueObjects.TipoConexion tipoConexion)
        {
            return this.repositorioMovimientoSucursal.traspasosSucursal(fecha, consecutivo, tipoConexion);
        }

        public IEnumerable<Common.Catalogs.CatalogoInventarioSucursales> inventarioSucursal(bool mostrarPrecioSucursal)
        {
            return this.repositorioMovimientoSucursal.inventarioSucursal(mostrarPrecioSucursal);
        }

        public int actualizarExistencia(long idSucursal)
        {
            return this.repositorioMovimientoSucursal.actualizarExistencia(idSucursal);
        }

        public DataTable preciosSucursal()
        {
            return this.repositorioMovimientoSucursal.preciosSucursal();
        }
        
        /// <summary>
        /// Reads the branch's shipments locally and processes only those returned by validarEnvios.
        /// A null or empty result at either step ends the call.
        /// </summary>
        public void enviosSucursal(long idSucursal)
        {
            var enviosSucursal = this.repositorioMovimientoSucursal.enviosSucursal(idSucursal, Common.ValueObjects.TipoConexion.BaseDatabase);
            if (enviosSucursal != null && enviosSucursal.Count() > 0)
            {
                var validacionEnvios = this.repositorioMovimientoSucursal.validarEnvios(enviosSucursal, idSucursal);
                if (validacionEnvios != null && validacionEnvios.Count() > 0)
                {
                    this.procesarValidaciones(validacionEnvios);
                }
            }
        }
         
        /// <summary>
        /// For each flagged shipment, reloads it from BaseDatabase and inserts it remotely. The
        /// header or product flags are true when the matching validation id is 0. The result is
        /// audited, and shipments that cannot be loaded are skipped.
        /// </summary>
        private void procesarValidaciones(List<ValidarEnvioSucursal> validacionEnvios)
        {            
            Envio envio = null;
            foreach (var validacion in validacionEnvios)
            {
                   
                this.envioModelo.tipoConexion = Common.ValueObjects.TipoConexion.BaseDatabase;
                envio = this.obtenerEnvioFaltante(validacion);
                if (envio == null)
                    continue;
                this.envioModelo.insertarEnvioValidacion(envio, validacion.idEnvioValidacion == 0, validacion.idEnvioProductosValidacion == 0, Common.ValueObjects.TipoConexion.BaseDatosRemota);

                string productos = "";
                // Summarises the products as codigoInterno->cantidadEnviar joined by commas, for
                // example "A1->3,B2->5". The summary is empty when there are no products.
                if (envio.productosEnvio != null && envio.productosEnvio.Count() > 0)
                    productos = string.Join(",", envio.productosEnvio.Select(x => string.Format("{0}->{1}", x.codigoInterno, x.cantidadEnviar)));
                this.auditoriaModelo.guardar(null,
                    string.Format("Frentes ajustados - Envio:{0}, insertarEnvio:{1}, insertarProductos:{2}, Productos:{3} ", 
                    envio.idEnvio, 
                    validacion.idEnvioValidacion == 0, 
                    validacion.idEnvioProductosValidacion == 0,productos), "");               
            }
        }

        private Envio obtenerEnvioFaltante(ValidarEnvioSucursal validacion)
        {
            this.envioModelo.tipoConexion = Common.ValueObjects.TipoConexion.BaseDatabase;
            return this.envioModelo.obtenerInformacionEnvio(validacion.idElemento,false);
        }

        /// <summary>
        /// Saves to the remote connection each order from validarOT that is found locally and for
        /// which validarOrdenInternet returns false. The row values must parse as long and int or
        /// this throws.
        /// </summary>
        public void validarOT(long idSucursal)
        {
            var ordenes = this.repositorioMovimientoSucursal.validarOT(idSucursal);
            if (ordenes != null && ordenes.Rows.Count>0)
            {
                foreach (DataRow item in ordenes.Rows)
                {
                   var orden = this.ordenModelo.buscar(new Common.Objetos.OrdenDTO() {
                        idSucursal = long.Parse(item["idSucursal"].ToString()),
                        consecutivo = int.Parse(item["consecutivo"].ToString()),
                        tipoOrden = (Common.ValueObjects.TipoOrden)int.Parse(item["tipoOrden"].ToString())
                    });

                    if (orden == null)
                        continue;

                    if (this.ordenModelo.validarOrdenInternet(orden.idOrden, orden.sucursal.idSucursal))
                        continue;

                    // The shared ordenModelo is switched to remote only for the save, then back to
                    // BaseDatabase so the next buscar reads locally. An exception in guardar
                    // leaves it on remote.
                    this.ordenModelo.tipoConexion = Common.ValueObjects.TipoConexion.BaseDatosRemota;
                    this.ordenModelo.guardar(orden);
                    this.ordenModelo.tipoConexion = Common.ValueObjects.TipoConexion.BaseDatabase;

                }
            }
        }
    }
}
