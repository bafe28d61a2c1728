/*
 * Saves promotions and records each change as a branch movement through MovimientoSucursalModelo.
 * guardar inserts or updates by whether the id is 0 and logs the promotion's movimientoSucursal
 * only when the repository returns a positive id. guardaMigradoDescargado applies a change
 * received from elsewhere, skips inserting an id that already exists, and stores the movement on
 * the local or internal connection according to its status. The other methods forward to the
 * repository with the inherited tipoConexion, except obtenerLineasPromocion, which passes none.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.Enums;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class PromocionModelo : ModoConexion
    {
        private IRepositorioPromocion repositorioPromocion;

        public PromocionModelo()
        {
            repositorioPromocion = new RepositorioPromocion();
        }

        public long guardar(Promocion promocion)
        {
            long id = 0;

            if (promocion.idPromocion == 0)
                id = repositorioPromocion.entityAdd(promocion, tipoConexion);
            else
                id = repositorioPromocion.entityUpdate(promocion, tipoConexion);

            if(id > 0)
            {
                // The movement is tied to promocion.idPromocion, not to the id returned by the
                // repository.
                promocion.movimientoSucursal.idEntidad = promocion.idPromocion;
                // A fresh model is created, and this model's tipoConexion is not copied to it.
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(promocion.movimientoSucursal);
            }

            return id;
        }



        public void guardaMigradoDescargado(Promocion promocion, TipoMovimiento tipoMovimiento)
        {
            // Any type other than Registrar is applied as an update, Eliminar included.
            if (tipoMovimiento.Equals(TipoMovimiento.Registrar))
            {
                if (!validaExistente(promocion.idPromocion))
                    repositorioPromocion.entityAdd(promocion, tipoConexion);
            }
            else
                repositorioPromocion.entityUpdate(promocion, tipoConexion);

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // Movements still waiting for sync go to the local connection and all others to the
            // internal one. The movement is saved even when the insert was skipped.
            movimientoSucursalModelo.tipoConexion = promocion.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.Local : TipoConexion.Interna;
            movimientoSucursalModelo.guardar(promocion.movimientoSucursal);
        }

        public Promocion buscarPromocion(int consecutivo)
        {
            return repositorioPromocion.buscarPromocion(consecutivo, tipoConexion);
        }

        public IEnumerable<Promocion> buscarPromocionProducto(long productoBase)
        {
            return repositorioPromocion.buscarPromocionProducto(productoBase, tipoConexion);
        }

        public int promocionExistente(long productoBase)
        {
            return repositorioPromocion.promocionExistente(productoBase, tipoConexion);
        }

        public Promocion promocionPorId(long idPromocion)
        {
            return repositorioPromocion.promocionPorId(idPromocion, tipoConexion);
        }

        /// <summary>
        /// Looks the promotion up by id; null means it does not exist.
        /// </summary>
        private bool validaExistente(long idPromocion)
        {
            Promocion registro = repositorioPromocion.promocionPorId(idPromocion, tipoConexion);

            if (registro == null)
                return false;

            return true;
        }

        public IEnumerable<Promocion> listaPromociones(Common.Objetos.ReporteDTO reporteDTO)
        {
            return repositorioPromocion.listaPromociones(reporteDTO, tipoConexion);
        }

        public List<Linea> obtenerLineasPromocion()
        {
            return repositorioPromocion.obtenerLineasPromocion();
        }
    }
}
