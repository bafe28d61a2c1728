/*
 * Saves and reads suppliers through IRepositorioProveedor with the inherited connection mode.
 * guardar saves the persona first through PersonaModelo, then inserts or updates the supplier. It
 * mirrors that write to INTERNET when AFECTAR_INTERNET and AFECTAR_INTERNET_PROVEEDORES are both
 * active, then records a branch movement. guardaMigradoDescargado replays incoming movements and
 * stores them on the LOCAL or INTERNET side.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Cache;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ProveedorModelo : ModoConexion
    {
        IRepositorioProveedor repositorioProveedor;
        public ProveedorModelo()
        {
            repositorioProveedor = new RepositorioProveedor();
        }

        /// <summary>
        /// Returns the supplier id, or 0 when the persona could not be saved or the repository gave
        /// no positive id.
        /// </summary>
        public long guardar(Proveedor proveedor)
        {
            long resultado = 0;

            PersonaModelo mPersona = new PersonaModelo();
            // A persona id of 0 stops the save before any supplier write or movement.
            proveedor.persona.idPersona = mPersona.guardar(proveedor.persona);
            if (proveedor.persona.idPersona != 0)
            {
                if (proveedor.idProveedor == 0)
                {
                    proveedor.idProveedor = repositorioProveedor.entityAdd(proveedor, tipoConexion);

                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PROVEEDORES))
                    {
                        repositorioProveedor.entityAdd(proveedor, TipoConexion.INTERNET);
                    }
                }
                else
                {
                    // idProveedor is overwritten with the update result, and that value is what
                    // the movement and return value use.
                    proveedor.idProveedor = repositorioProveedor.entityUpdate(proveedor, tipoConexion);

                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PROVEEDORES))
                    {
                        repositorioProveedor.entityUpdate(proveedor, TipoConexion.INTERNET);
                    }
                }
                // Unlike ClienteModelo.guardar, the movement is stored before idProveedor is
                // checked for being positive.
                proveedor.movimientoSucursal.idEntidad = proveedor.idProveedor;
                new MovimientoSucursalModelo().guardar(proveedor.movimientoSucursal);
                if (proveedor.idProveedor > 0)
                {
                    resultado = proveedor.idProveedor;
                }
            }

            return resultado;
        }

        public IEnumerable<CatalogoProveedor> catalogo(bool esCombo)
        {
            return repositorioProveedor.catalogo(esCombo);
        }

        /// <summary>
        /// Returns null when not found; otherwise loads the full persona through a PersonaModelo
        /// left on its own default connection mode.
        /// </summary>
        public Proveedor proveedorPorId(long idProveedor)
        {
            Proveedor proveedor = repositorioProveedor.proveedorPorId(idProveedor, tipoConexion);

            if (proveedor != null)
            {
                PersonaModelo mPersona = new PersonaModelo();
                proveedor.persona = mPersona.personaPorId(proveedor.persona.idPersona);
            }

            return proveedor;
        }

        /// <summary>
        /// ALTA inserts only when the supplier id is not found, other types update; the movement is
        /// then stored on LOCAL while pending sync and on INTERNET otherwise.
        /// </summary>
        public void guardaMigradoDescargado(Proveedor proveedor, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.ALTA))
            {
                if (!validaExistente(proveedor.idProveedor))
                {
                    repositorioProveedor.entityAdd(proveedor, tipoConexion);
                }
            }
            else
            {
                repositorioProveedor.entityUpdate(proveedor, tipoConexion);
            }
            MovimientoSucursalModelo mMovimiento = new MovimientoSucursalModelo();
            mMovimiento.tipoConexion = proveedor.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.LOCAL : TipoConexion.INTERNET;
            mMovimiento.guardar(proveedor.movimientoSucursal);
        }

        private bool validaExistente(long idProveedor)
        {
            Proveedor proveedor = repositorioProveedor.proveedorPorId(idProveedor, tipoConexion);

            if (proveedor == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// The return type is object; the repository decides its shape from regresaTabla.
        /// </summary>
        public object productosProveedor(long idProveedor, long idSucursal, bool regresaTabla)
        {
            return repositorioProveedor.productosProveedor(idProveedor, idSucursal, regresaTabla, tipoConexion);
        }
    }
}
