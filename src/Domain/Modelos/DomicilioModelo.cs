/*
 * Stores and reads addresses through IRepositorioDomicilio with the inherited connection mode.
 * Saving inserts or updates, optionally mirrors the write to INTERNET, and then records a
 * MovimientoSucursal for the address. guardaMigradoDescargado replays incoming movements without
 * inserting addresses that can already be read.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.Cache;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class DomicilioModelo : ModoConexion
    {
        IRepositorioDomicilio repositorioDomicilio;
        public DomicilioModelo()
        {
            repositorioDomicilio = new RepositorioDomicilio();
        }

        /// <summary>
        /// Inserts when idDomicilio is 0, otherwise updates, and returns the primary connection's
        /// result. Unlike the client save, the movement is stored whatever that result is.
        /// </summary>
        public long guardar(Domicilio domicilio)
        {
            long resultado = 0;
            if (domicilio.idDomicilio == 0)
            {
                resultado = repositorioDomicilio.entityAdd(domicilio, tipoConexion);

                // Mirroring needs AFECTAR_INTERNET plus at least one of the client, employee or
                // supplier internet flags; for example AFECTAR_INTERNET with only
                // AFECTAR_INTERNET_EMPLEADOS active is enough.
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES) || UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS) || UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PROVEEDORES)))
                {
                    repositorioDomicilio.entityAdd(domicilio, TipoConexion.INTERNET);
                }
            }
            else
            {
                resultado = repositorioDomicilio.entityUpdate(domicilio, tipoConexion);

                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CLIENTES) || UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS) || UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PROVEEDORES)))
                {
                    repositorioDomicilio.entityUpdate(domicilio, TipoConexion.INTERNET);
                }
            }
            // idEntidad is taken from domicilio.idDomicilio rather than from resultado.
            domicilio.movimientoSucursal.idEntidad = domicilio.idDomicilio;
            new MovimientoSucursalModelo().guardar(domicilio.movimientoSucursal);

            return resultado;
        }

        public IEnumerable<CatalogoDomicilio> domiciliosPersonaCatalogo(long idPersona)
        {
            return repositorioDomicilio.domiciliosPersonaCatalogo(idPersona, tipoConexion);
        }

        public Domicilio domicilioPorId(long idDomicilio)
        {
            return repositorioDomicilio.domicilioPorId(idDomicilio, tipoConexion);
        }

        public IEnumerable<Domicilio> domiciliosPersona(long idPersona)
        {
            return repositorioDomicilio.domiciliosPersona(idPersona, tipoConexion);
        }

        /// <summary>
        /// ALTA inserts only when the id is not found, other types update; the movement is then
        /// stored on LOCAL while pending sync and on INTERNET otherwise, even when the insert was
        /// skipped.
        /// </summary>
        public void guardaMigradoDescargado(Domicilio domicilio, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.ALTA))
            {
                if (!validaExistente(domicilio.idDomicilio))
                {
                    repositorioDomicilio.entityAdd(domicilio, tipoConexion);
                }
            }
            else
            {
                repositorioDomicilio.entityUpdate(domicilio, tipoConexion);
            }
            MovimientoSucursalModelo mMovimiento = new MovimientoSucursalModelo();
            mMovimiento.tipoConexion = domicilio.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.LOCAL : TipoConexion.INTERNET;
            mMovimiento.guardar(domicilio.movimientoSucursal);
        }

        /// <summary>
        /// True when the address can be read by id on the current connection.
        /// </summary>
        private bool validaExistente(long idDomicilio)
        {
            Domicilio domicilio = repositorioDomicilio.domicilioPorId(idDomicilio, tipoConexion);

            if (domicilio == null)
                return false;
            else
                return true;
        }

        public IEnumerable<CatalogoDomicilio> clienteDomicilio()
        {
            return repositorioDomicilio.clienteDomicilio(tipoConexion);
        }

        /// <summary>
        /// Hands the whole address to the repository together with the current connection.
        /// </summary>
        public IEnumerable<CatalogoValidacionDomicilio> domiciliosSimilares(Domicilio domicilio)
        {
            return repositorioDomicilio.domiciliosSimilares(domicilio, tipoConexion);
        }
    }
}
