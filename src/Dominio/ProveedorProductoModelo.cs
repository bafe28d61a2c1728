/*
 * Links suppliers to products per branch and logs each add, change or removal as a branch
 * movement. guardar first asks the repository to check the supplier-product-branch link and stops
 * if that check returns -1. Otherwise it inserts or updates by whether the link id is 0 and, on a
 * positive result, saves a movement built by movimientoSucursalInicializar from the user and
 * branch in UsuarioLoginCache. eliminarProveedorProducto removes and logs the same way.
 * guardaMigradoDescargado applies received changes without building new movements and saves the
 * received movement on the local or internal connection according to its status.
 */
using System;
using System.Collections.Generic;
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Enums;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    /// <summary>
    /// Modelo que hace referencia a los métodos relacionados con la entidad Proveedor Producto
    /// </summary>
    public class ProveedorProductoModelo : ModoConexion
    {
        /// <summary>
        /// Variable que hace referencias a los métodos relacionados a proveedor producto con base a datos.
        /// </summary>
        private IRepositorioProveedorProducto repositorioProveedorProducto;
        public ProveedorProductoModelo()
        {
            this.repositorioProveedorProducto = new RepositorioProveedorProducto();
        }

        /// <summary>
        /// Lista los proveedores de un producto
        /// </summary>
        /// <param name="idProducto">id del producto</param>
        /// <param name="esCombo">para filtrar mostrar todos o solo los relacionados</param>
        /// <returns>listado de proveedores activos de ese producto</returns>
        public IEnumerable<CatalogoProveedor> proveedoresProducto(long idProducto, bool esCombo, long idSucursal)
        {
            return repositorioProveedorProducto.proveedoresProducto(idProducto, esCombo, idSucursal, tipoConexion);
        }

        /// <summary>
        /// método para guardar 
        /// </summary>
        /// <param name="proveedorProducto">entidad a guardar o actualizar</param>
        /// <returns>long - id del proveedor relacionado con el producto</returns>
        public long guardar(ProveedorProducto proveedorProducto)
        {
            long resultado = 0;

            TipoMovimiento tipoMovimiento;
            string descripcion = "";

            // A -1 from the check becomes the return value before any write, so callers must read
            // -1 as a save that did not happen. Any other check result is overwritten by the
            // insert or update that follows.
            resultado = validarProveedorExistente(proveedorProducto.idProveedorProducto, proveedorProducto.idProveedor, proveedorProducto.idProducto, proveedorProducto.idSucursal);

            if (resultado == -1)
            {
                return resultado;
            }

            if (proveedorProducto.idProveedorProducto == 0)
            {
                resultado = repositorioProveedorProducto.entityAdd(proveedorProducto, tipoConexion);
                tipoMovimiento = TipoMovimiento.Registrar;
                descripcion = "Registrar";
            }
            else
            {
                resultado = repositorioProveedorProducto.entityUpdate(proveedorProducto, tipoConexion);
                tipoMovimiento = TipoMovimiento.Modificar;
                descripcion = "Modificar";
            }

            // Only a positive result is logged. The movement carries
            // proveedorProducto.idProveedorProducto rather than resultado, so for a new link it
            // holds whatever id the entity has after entityAdd.
            if (resultado > 0)
            {
                // The descripcion given here becomes the movement text; for example, "Modificar"
                // becomes "Modificar Proveedor producto".
                MovimientoSucursal ms = movimientoSucursalInicializar(proveedorProducto.idProveedorProducto, tipoMovimiento, descripcion);
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(ms);
            }

            return resultado;
        }

        /// <summary>
        /// Inicializador del movimiento sucursal
        /// </summary>
        /// <param name="idProveedorProducto">long id entidad</param>
        /// <param name="tipoMovimiento">tipo movimiento</param>
        /// <param name="descripcion">descripcion</param>
        /// <returns>MovimientoSucursal objeto</returns>
        private MovimientoSucursal movimientoSucursalInicializar(long idProveedorProducto, TipoMovimiento tipoMovimiento, string descripcion)
        {
            // Requires a logged-in session with a current branch in UsuarioLoginCache. The
            // creation and modification dates each read DateTime.Now separately. codigoModelo is
            // parsed from a new ProveedorProducto's CODIGO_MODELO and throws if that is not an
            // integer.
            MovimientoSucursal movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.Normal;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.descripcion = descripcion + " Proveedor producto";
            movimientoSucursal.codigoModelo = int.Parse(new ProveedorProducto().CODIGO_MODELO);
            movimientoSucursal.idEntidad = idProveedorProducto;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = tipoMovimiento;
            return movimientoSucursal;
        }

        public long validarProveedorExistente(long idProveedorProducto, long idProveedor, long idProducto, long idSucursal)
        {
            return repositorioProveedorProducto.validarProveedorExistente(idProveedorProducto, idProveedor, idProducto, idSucursal, tipoConexion);
        }
        public ProveedorProducto proveedorProductoPorId(long idProveedorProducto)
        {
            return repositorioProveedorProducto.proveedorProductoPorId(idProveedorProducto, tipoConexion);
        }

        public void guardaMigradoDescargado(ProveedorProducto proveedorProducto, TipoMovimiento tipoMovimiento)
        {
            // Registrar inserts only when the id is not found, Modificar updates and Eliminar
            // removes. Any other type changes nothing, yet the movement below is still saved.
            if (tipoMovimiento.Equals(TipoMovimiento.Registrar))
            {
                if (!validaExistente(proveedorProducto.idProveedorProducto))
                {
                    repositorioProveedorProducto.entityAdd(proveedorProducto, tipoConexion);
                }
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.Modificar))
            {
                repositorioProveedorProducto.entityUpdate(proveedorProducto, tipoConexion);
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.Eliminar))
            {
                repositorioProveedorProducto.entityRemove(proveedorProducto.idProveedorProducto, tipoConexion);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();

            // Movements still waiting for sync go to the local connection, all others to the
            // internal one.
            if (proveedorProducto.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR)
            {
                movimientoSucursalModelo.tipoConexion = TipoConexion.Local;
            }
            else
            {
                movimientoSucursalModelo.tipoConexion = TipoConexion.Interna;
            }

            movimientoSucursalModelo.guardar(proveedorProducto.movimientoSucursal);

        }

        /// <summary>
        /// Looks the link up by id; null means it does not exist.
        /// </summary>
        private bool validaExistente(long idProveedorProducto)
        {

            ProveedorProducto registro = repositorioProveedorProducto.proveedorProductoPorId(idProveedorProducto, tipoConexion);

            if (registro == null)
                return false;

            return true;
        }

        /// <summary>
        /// Método que hace referencia a la función eliminar entity
        /// </summary>
        /// <param name="idProveedorProducto">id proveedor producto</param>
        /// <returns>int resultado</returns>
        public int eliminarProveedorProducto(long idProveedorProducto)
        {
            // The removal is logged only when the repository reports a positive result, and the
            // movement carries the removed id.
            int resultado = repositorioProveedorProducto.entityRemove(idProveedorProducto, tipoConexion);
            if (resultado > 0)
            {
                MovimientoSucursal ms = movimientoSucursalInicializar(idProveedorProducto, TipoMovimiento.Eliminar, "Eliminar");
                MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
                movimientoSucursalModelo.guardar(ms);
            }
            return resultado;
        }
    }
}
