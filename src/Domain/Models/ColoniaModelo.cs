/*
 * Wraps the colonia repository so that reads and saves go through the connection held in the
 * inherited tipoConexion. Saves can be repeated on TipoConexion.internet when the active login
 * parameters allow it, and each save ends by recording a MovimientoSucursal for the entity.
 * guardaMigradoDescargado applies a colonia that arrives through synchronization and routes its
 * movement record by the record's status.
 */
using System.Collections.Generic;
using Common.Entities;
using DataAccess.Repositories;
using DataAccess.Contracts;
using Common.Catalogs;
using System;
using Common.Cache;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using Common.Views;

namespace Domain.Models
{
    public class ColoniaModelo : ModoConexion
    {

        private IRepositorioColonia repositorioColonia;

        public ColoniaModelo()
        {
            repositorioColonia = new RepositorioColonia();
        }

        public IEnumerable<CatalogoColonia> catalogo()
        { 
             return repositorioColonia.catalogo(); 
        }

        /// <summary>
        /// Passes the municipality filter and combo flag straight to the repository; unlike the id
        /// lookup, these catalog calls pass no connection type.
        /// </summary>
        public IEnumerable<CatalogoColonia> catalogo(int idMunicipio, bool esCombo)
        { 
            return repositorioColonia.catalogo(idMunicipio, esCombo); 
        }

        public Colonia coloniaPorId(long idColonia)
        {
            Colonia colonia = repositorioColonia.coloniaPorId(idColonia, tipoConexion);
            return colonia;
        }

        /// <summary>
        /// Inserts when idColonia is 0 and updates otherwise, returning the repository result from
        /// the main connection; the internet copy's result is discarded.
        /// </summary>
        public long guardar(Colonia colonia)
        {
            long _return = 0;
            if (colonia.idColonia == 0)
            {
                _return = repositorioColonia.entityAdd(colonia, tipoConexion);

                // The mirror write happens only when both AFECTAR_INTERNET and
                // AFECTAR_INTERNET_COLONIAS are in UsuarioLoginCache.parametrosActivos.
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_COLONIAS))
                    repositorioColonia.entityAdd(colonia, TipoConexion.internet);
            }
            else
            {
                _return = repositorioColonia.entityUpdate(colonia, tipoConexion);
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_COLONIAS))
                    repositorioColonia.entityUpdate(colonia, TipoConexion.internet);
            }

            // The movement record is saved after the data write, tagged with colonia.idColonia,
            // through a new MovimientoSucursalModelo whose tipoConexion is not set here.
            colonia.movimientoSucursal.idEntidad = colonia.idColonia;
            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.guardar(colonia.movimientoSucursal);

            return _return;
        }

        /// <summary>
        /// An alta inserts only if validaExistente finds no row with that id on the current
        /// connection, so a repeated download does not add a duplicate; any other movement type
        /// updates.
        /// </summary>
        public void guardaMigradoDescargado(Colonia colonia, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.altaELEMENTO))
            {
                if (!validaExistente(colonia.idColonia))
                    repositorioColonia.entityAdd(colonia, tipoConexion);
            }
            else
            {
                repositorioColonia.entityUpdate(colonia, tipoConexion);
            }

            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            // A movement still pending synchronization is stored on servidorLocal; any other
            // status sends it to the internet connection.
            mSucursalModelo.tipoConexion = (colonia.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ?
                    TipoConexion.servidorLocal : TipoConexion.internet;
            mSucursalModelo.guardar(colonia.movimientoSucursal);
        }

        private bool validaExistente(long idColonia)
        {
            Colonia c = repositorioColonia.coloniaPorId(idColonia, tipoConexion);
            if (c == null)
                return false;

            return true;
        }

        public ParametroColonia parametrosColonia(double kilometros)
        {
            return repositorioColonia.parametrosColonia(kilometros, tipoConexion);
        }
    }
}
