/*
 * Lists, reads and saves branches through IRepositorioSucursal. Writes use the inherited
 * connection mode and are mirrored to INTERNET when AFECTAR_INTERNET and
 * AFECTAR_INTERNET_SUCURSALES are both active; no branch movement is recorded.
 */
using Common.Entities;
using Common.Cache;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class SucursalModelo : ModoConexion
    {
        IRepositorioSucursal repositorioSucursal;
        public SucursalModelo()
        {
            repositorioSucursal = new RepositorioSucursal();
        }

        public IEnumerable<Sucursal> catalogo()
        {
            return repositorioSucursal.entityList();
        }

        public IEnumerable<Sucursal> catalogo(bool esCombo)
        {
            return repositorioSucursal.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idSucursal is 0, otherwise updates; only the primary result is returned,
        /// narrowed to int, and the INTERNET result is discarded.
        /// </summary>
        public int guardar(Sucursal sucursal)
        {
            int resultado = 0;
            if (sucursal.idSucursal == 0)
            {
                resultado = (int)repositorioSucursal.entityAdd(sucursal, tipoConexion);
                // Both flags are required; for example AFECTAR_INTERNET alone, without
                // AFECTAR_INTERNET_SUCURSALES, keeps the write local.
                if(UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_SUCURSALES))
                {
                    repositorioSucursal.entityAdd(sucursal, TipoConexion.INTERNET);
                }
            }
            else
            {
                resultado = (int)repositorioSucursal.entityUpdate(sucursal, tipoConexion);
                if(UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_SUCURSALES))
                {
                    repositorioSucursal.entityUpdate(sucursal, TipoConexion.INTERNET);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Reads by id without passing the connection mode, so the repository chooses the source.
        /// </summary>
        public Sucursal sucursalPorId(long idSucursal)
        {
            return repositorioSucursal.sucursalPorId(idSucursal);
        }
    }
}
