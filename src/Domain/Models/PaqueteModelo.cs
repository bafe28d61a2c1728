/*
 * Saves packages and records a branch movement for each save, reads packages and their products,
 * and applies downloaded or migrated packages. The movement for downloaded packages goes to the
 * local or remote connection depending on its status. Saving picks insert or update from
 * idPaquete. Migration writes depend on the movement type and on whether the package already
 * exists locally.
 */
using Common.Enums;
namespace Domain.Models
{
    using Common.Entities;
    using Common.ValueObjects;
    using System.Collections.Generic;

    public class PaqueteModelo : ModoConexion
    {
        private DataAccess.Contracts.IRepositorioPaquete repositorioPaquete;

        public PaqueteModelo()
        {
            repositorioPaquete = new DataAccess.Repositories.RepositorioPaquete();
        }
        public long guardar(Paquete paquete)
        {
            long idPaquete = 0;
            // idPaquete 0 inserts and any other id updates; idPaquete holds the repository's
            // result.
            if (paquete.idPaquete == 0)
            {
                idPaquete = repositorioPaquete.entityAdd(paquete, this.tipoConexion);
            }
            else
            {
                idPaquete = repositorioPaquete.entityUpdate(paquete, this.tipoConexion);
            }

            // The movement's entity id is taken from paquete.idPaquete, not from the repository's
            // result. movimientoSucursal must not be null.
            paquete.movimientoSucursal.idEntidad = paquete.idPaquete;
            // The movement is saved on a fresh model, so this instance's tipoConexion is not
            // passed on.
            new MovimientoSucursalModelo().guardar(paquete.movimientoSucursal);
            // A positive id on the entity replaces the repository's result. For example, if
            // entityUpdate returned 1 for package 12, the method returns 12.
            if(paquete.idPaquete > 0)
                idPaquete = paquete.idPaquete;
            return idPaquete;
        }

        /// <summary>
        /// Lists packages without passing a connection type.
        /// </summary>
        public IEnumerable<Paquete> listadoPaquetes()
        {
            return this.repositorioPaquete.entityList();
        }

        public IEnumerable<ProductoPaquete> productosPaquete(long idPaquete)
        {
            return this.repositorioPaquete.productosPaquete(idPaquete, this.tipoConexion);
        }

        /// <summary>
        /// esPorCodigo is forwarded to choose whether the lookup uses the code or the id.
        /// </summary>
        public Paquete buscarPaquetePorIdCodigo(long idPaquete, string codigo, bool esPorCodigo)
        {
            return repositorioPaquete.buscarPaquetePorIdCodigo(idPaquete, codigo, esPorCodigo, this.tipoConexion);
        }
        public void guardaMigradoDescargado(Paquete paquete, TipoMovimiento tipoMovimiento)
        {
            // The local lookup is done by id only, with a null code and esPorCodigo false.
            Paquete paqueteLocal = buscarPaquetePorIdCodigo(paquete.idPaquete, null, false);
            // crearMigradoDescarga inserts only when the package is absent.
            // actualizarPagoRemisionDespuesDeMigrado updates only when it is present. Any other
            // type writes no package.
            if (tipoMovimiento.Equals(TipoMovimiento.crearMigradoDescarga))
            {
                if (paqueteLocal == null)
                {
                    repositorioPaquete.entityAdd(paquete, this.tipoConexion);
                }
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.actualizarPagoRemisionDespuesDeMigrado))
            {
                if (paqueteLocal != null)
                {
                    repositorioPaquete.entityUpdate(paquete, this.tipoConexion);
                }
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // ESTATUS_POR_SINCRONIZAR sends the movement to the local connection and any other
            // status to the remote one. The movement is saved in every case.
            movimientoSucursalModelo.tipoConexion = paquete.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.local : TipoConexion.remota;
            movimientoSucursalModelo.guardar(paquete.movimientoSucursal);
        }
    }
}
