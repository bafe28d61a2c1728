/*
 * Saves vouchers, logs each saved change as a branch movement, then records the related warehouse
 * movements through AjustesAlmacenModelo.guardarMovimientosVale. guardar inserts or updates by
 * whether idVale is 0, and both follow-up steps run only for a positive repository result, in that
 * order. guardaMigradoDescargado applies received changes and saves the received movement on the
 * local or internal connection according to its status, without touching the warehouse. The two
 * validarValeExistente overloads differ: one returns a bool for an origin id, the other returns
 * the matching Vale for an origin id and an OrigenMovimientoFinanciero.
 */
using Common.Entities;
using Common.Enums;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ValeModelo : ModoConexion
    {
        /// <summary>
        /// Variable que hace referencias a los métodos relacionados vale con base a datos.
        /// </summary>
        private IRepositorioVale repositorioVale;
        public ValeModelo()
        {
            this.repositorioVale = new RepositorioVale();
        }

        /// <summary>
        /// Método parea guardar un vale
        /// </summary>
        /// <param name="vale">Objeto a guardar</param>
        /// <returns>long - resultado de la operación</returns>
        public long guardar(Vale vale)
        {
            long resultado = 0;

            if (vale.idVale == 0)
                resultado = repositorioVale.entityAdd(vale, tipoConexion);
            else
                resultado = repositorioVale.entityUpdate(vale, tipoConexion);

            // The movement is tied to vale.idVale rather than to resultado, and its model gets a
            // fresh instance whose connection is not taken from this one.
            if (resultado > 0)
            {
                vale.movimientoSucursal.idEntidad = vale.idVale;
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(vale.movimientoSucursal);
            }

            // Same condition as above; the warehouse movements are written only after the branch
            // movement has been saved.
            if (resultado > 0)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosVale(vale);
            }

            return resultado;
        }

        /// <summary>
        /// Método para buscar un vale.
        /// </summary>
        /// <param name="vale"></param>
        /// <returns>Vale - objeto</returns>
        public Vale buscar(Vale vale)
        {
            return repositorioVale.buscar(vale, tipoConexion);
        }

        public bool validarValeExistente(long idOrigen)
        {
            return repositorioVale.validarValeExistente(idOrigen, tipoConexion);
        }

        public Vale buscarPorReferencia(string referencia)
        {
            return repositorioVale.buscarPorReferencia(referencia, tipoConexion);
        }

        /// <summary>
        /// Método para obtener un vale por id
        /// </summary>
        /// <param name="idVale">objeto long valor del id</param>
        /// <returns>Vale objeto</returns>
        public Vale valePorId(long idVale)
        {
            return repositorioVale.valePorId(idVale, tipoConexion);
        }

        public void guardaMigradoDescargado(Vale vale, TipoMovimiento tipoMovimiento)
        {
            // Registrar inserts only when the voucher is not found; any other type, Eliminar
            // included, is applied as an update.
            if (tipoMovimiento.Equals(TipoMovimiento.Registrar))
            {
                if (!validaExistente(vale.idVale))
                {
                    repositorioVale.entityAdd(vale, tipoConexion);
                }
            }
            else
            {
                repositorioVale.entityUpdate(vale, tipoConexion);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();

            // Movements still waiting for sync go to the local connection, all others to the
            // internal one.
            if (vale.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR)
            {
                movimientoSucursalModelo.tipoConexion = TipoConexion.Local;
            }
            else
            {
                movimientoSucursalModelo.tipoConexion = TipoConexion.Interna;
            }

            movimientoSucursalModelo.guardar(vale.movimientoSucursal);
        }

        /// <summary>
        /// Looks the voucher up by id; null means it does not exist.
        /// </summary>
        private bool validaExistente(long idVale)
        {
            Vale registro = repositorioVale.valePorId(idVale, tipoConexion);

            if (registro == null)
                return false;

            return true;
        }

        /// <summary>
        /// Unlike the bool overload, this one returns the voucher found for that origin and origin
        /// type.
        /// </summary>
        public Vale validarValeExistente(long idOrigen, OrigenMovimientoFinanciero origen)
        {
            return repositorioVale.validarValeExistente(idOrigen, origen, tipoConexion);
        }
    }
}
