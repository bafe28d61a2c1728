/*
 * Manages a client's phone numbers and records every local insert, update or delete as a
 * branch-movement record. guardar first checks through the repository whether the number already
 * exists and stops when the check returns -1. Otherwise it adds or updates the phone and writes a
 * LOCAL record labelled with the action. guardaMigradoDescargado applies incoming add, modify or
 * delete operations. It then saves the supplied record through LOCAL or MIGRADO storage depending
 * on its estatus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Enums;

namespace Domain.Models
{
    public class TelefonoModelo: ModoConexion
    {
        #region Atributos
        /// <summary>
        /// Every call passes the inherited tipoConexion, which selects the store used.
        /// </summary>
        IRepositorioTelefono repositorioTelefono;
        #endregion

        #region Constructores
        public TelefonoModelo()
        {
            repositorioTelefono = new RepositorioTelefono();
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Permite obtener los Teléfonos de una Entidad específica (Cliente, Proveedor, etc.)
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Telefono> telefonosEntidad(long idEntidad)
        {
            return repositorioTelefono.telefonosEntidad(idEntidad,tipoConexion);
        }

        /// <summary>
        /// Registra o modifica Teléfonos en la BD
        /// </summary>
        /// <param name="telefono"></param>
        /// <returns></returns>
        public long guardar(Telefono telefono)
        {
            long registros = 0;
            TipoMovimiento tipoMovimiento;
            string descripcion = "";
            #region Validaciones

            registros = validarTelefonoExistente(telefono.telefono, telefono.idTelefono);

            // The check receives idTelefono as well as the number, and -1 is returned to the
            // caller unchanged without saving anything.
            if (registros == -1)
            {
                return registros;
            }

            #endregion

            if (telefono.idTelefono == 0)
            {
                registros = repositorioTelefono.entityAdd(telefono, tipoConexion);
                tipoMovimiento = TipoMovimiento.AGREGAR;
                descripcion = "Insertar";
            }
            else
            {
                registros = repositorioTelefono.entityUpdate(telefono, tipoConexion);
                tipoMovimiento = TipoMovimiento.MODIFICAR;
                descripcion = "Modificar";
            }

            if (registros > 0)
            {
                // The record uses telefono.idTelefono as read from the entity after the add or
                // update, with "Insertar" or "Modificar" as the description prefix.
                MovimientoSucursal movimientoSucursal = movimientoSucursalInicializar(telefono.idTelefono, tipoMovimiento, descripcion);
                new MovimientoSucursalModelo().guardar(movimientoSucursal);
            }

            return registros;
        }

       /// <summary>
       /// The model code is read from a fresh Telefono instance, and int.Parse throws when it is
       /// not numeric. The description becomes, for example, "Eliminar Teléfono de Cliente".
       /// </summary>
       private MovimientoSucursal movimientoSucursalInicializar(long idTelefono, TipoMovimiento tipoMovimiento, string descripcion) {
            var movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.LOCAL;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.descripcion = descripcion+" Teléfono de Cliente";
            movimientoSucursal.codigoModelo = int.Parse(new Telefono().CODIGO_MODELO);
            movimientoSucursal.idEntidad = idTelefono;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = tipoMovimiento;
            return movimientoSucursal;
        }

        public long validarTelefonoExistente(string telefono, long idTelefono)
        {
            return repositorioTelefono.validarTelefonoExistente(telefono, idTelefono,tipoConexion);
        }

        public Telefono telefonoPorId(long idTelefono)
        {
            return repositorioTelefono.telefonoPorId(idTelefono,tipoConexion);
        }

        public void guardaMigradoDescargado(Telefono telefono, TipoMovimiento tipoMovimiento)
        {
            
            // An AGREGAR insert is skipped when the id already exists. MODIFICAR updates and
            // ELIMINAR removes by id, while any other type writes nothing. The branch record is
            // saved in every case.
            if (tipoMovimiento.Equals(TipoMovimiento.AGREGAR))
            {
                if (!validaExistente(telefono.idTelefono))
                    repositorioTelefono.entityAdd(telefono, tipoConexion);
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.MODIFICAR))
            {
                repositorioTelefono.entityUpdate(telefono, tipoConexion);
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.ELIMINAR))
            {
                repositorioTelefono.entityRemove(telefono.idTelefono, tipoConexion);
            }


            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // Pending records (ESTATUS_POR_SINCRONIZAR) are stored through LOCAL, all others
            // through MIGRADO.
            movimientoSucursalModelo.tipoConexion = (telefono.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ? Common.ValueObjects.TipoConexion.LOCAL : Common.ValueObjects.TipoConexion.MIGRADO;
            movimientoSucursalModelo.guardar(telefono.movimientoSucursal);
        }

        private bool validaExistente(long idTelefono)
        {
            Telefono existeTelefono = repositorioTelefono.telefonoPorId(idTelefono, tipoConexion);
            return existeTelefono == null ? false : true;
        }

        /// <summary>
        /// Removes the phone, and only when rows were affected records an ELIMINAR branch entry for
        /// its id. Returns the affected-row count.
        /// </summary>
        public int eliminarTelefono(long idTelefono)
        {
            int registrosAfectados = repositorioTelefono.entityRemove(idTelefono, tipoConexion);

            if (registrosAfectados > 0)
            {
                MovimientoSucursal movimientoSucursal = movimientoSucursalInicializar(idTelefono, TipoMovimiento.ELIMINAR, "Eliminar");
                new MovimientoSucursalModelo().guardar(movimientoSucursal);
            }
            return registrosAfectados;
        }
        #endregion
    }
}
