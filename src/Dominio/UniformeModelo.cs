/*
 * Saves uniforms on the model's connection. When both AFECTAR_INTERNET and
 * AFECTAR_INTERNET_PRODUCTOS are active in UsuarioLoginCache, it repeats the same insert or update
 * on the internal connection. guardar always logs the uniform's movimientoSucursal, whatever the
 * repository returned, and then prefers the uniform's own id as its result.
 * guardaMigradoDescargado applies received changes without that mirroring, and lookups use the
 * inherited tipoConexion.
 */
using System.Collections.Generic;
using Common.Cache;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class UniformeModelo : ModoConexion
    {

        /// <summary>
        /// Variable que hace referencias a los métodos relacionados a Uniforme con base a datos.
        /// </summary>
        private IRepositorioUniformes repositorioUniforme;

        public UniformeModelo()
        {
            this.repositorioUniforme = new RepositorioUniformes();
        }

        public IEnumerable<Uniforme> catalogo(bool esCombo)
        {
            return repositorioUniforme.catalogo(esCombo);
        }

        public long guardar(Uniforme uniforme)
        {
            long resultado = 0;

            if (uniforme.idUniforme == 0)
            {
                resultado = repositorioUniforme.entityAdd(uniforme, tipoConexion);

                // Both parameters must be active. The mirrored call's return value is ignored, so
                // resultado comes only from the first call.
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                {
                    repositorioUniforme.entityAdd(uniforme, TipoConexion.Interna);
                }
            }
            else
            {
                resultado = repositorioUniforme.entityUpdate(uniforme, tipoConexion);

                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                {
                    repositorioUniforme.entityUpdate(uniforme, TipoConexion.Interna);
                }
            }

            // Unlike the other save paths, the movement is saved even when resultado is 0 or
            // negative.
            uniforme.movimientoSucursal.idEntidad = uniforme.idUniforme;
            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            movimientoSucursalModelo.guardar(uniforme.movimientoSucursal);

            // A positive entity id replaces the repository result. For example, an update
            // returning 1 for uniform 37 makes guardar return 37; otherwise the repository result
            // stands.
            if (uniforme.idUniforme > 0)
            {
                resultado = uniforme.idUniforme;
            }

            return resultado;
        }

        public void guardaMigradoDescargado(Uniforme uniforme, TipoMovimiento tipoMovimiento)
        {

            // Any type other than Registrar is applied as an update, Eliminar included.
            if (tipoMovimiento.Equals(TipoMovimiento.Registrar))
            {
                if (!validaExistente(uniforme.idUniforme))
                {
                    repositorioUniforme.entityAdd(uniforme, tipoConexion);
                }
            }
            else
            {
                repositorioUniforme.entityUpdate(uniforme, tipoConexion);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();

            // Movements still waiting for sync go to the local connection, all others to the
            // internal one.
            if (uniforme.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR)
            {
                movimientoSucursalModelo.tipoConexion = TipoConexion.Local;
            }
            else
            {
                movimientoSucursalModelo.tipoConexion = TipoConexion.Interna;
            }

            movimientoSucursalModelo.guardar(uniforme.movimientoSucursal);

        }

        /// <summary>
        /// Looks the uniform up by id; null means it does not exist.
        /// </summary>
        private bool validaExistente(long idUniforme)
        {

            Uniforme registro = repositorioUniforme.uniformePorId(idUniforme, tipoConexion);

            if (registro == null)
                return false;

            return true;
        }

        public Uniforme uniformePorId(long idUniforme)
        {
            return repositorioUniforme.uniformePorId(idUniforme, tipoConexion);
        }

        public Uniforme uniformePorCodigo(string codigo)
        {
            return repositorioUniforme.uniformePorCodigo(codigo, tipoConexion);
        }
    }
}
