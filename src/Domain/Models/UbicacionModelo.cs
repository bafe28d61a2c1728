using Common.Cache;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models
{
    public class UbicacionModelo : ModoConexion
    {
        IRepositorioUbicacion repositorioUbicacion;
        /// <summary>
        /// Constructor
        /// </summary>
        public UbicacionModelo()
        {
            repositorioUbicacion = new RepositorioUbicacion();
        }

        ///<summary>
        ///Método que devuelve la lista del catalogo de ubicaciones
        ///</summary>
        public IEnumerable<Ubicacion> catalogo()
        {
            return repositorioUbicacion.entityList();
        }

        ///<summary>
        ///Método que devuelve la lista del catalogo de ubicaciones que esten activas opcion para combo
        ///</summary>
        public IEnumerable<Ubicacion> catalogo(bool esCombo)
        {
            return repositorioUbicacion.catalogo(esCombo);
        }

        ///<summary>
        ///Guarda o actualiza un registro en la Base de datos
        ///</summary>
        public long guardar(Ubicacion ubicacion)
        {
            long resultado = 0;
            if (ubicacion.idUbicacion == 0)
            {
                // The local save runs first, and its result is what the method returns. The cloud
                // copy runs only when both parameters are active, and its result is ignored.
                resultado = repositorioUbicacion.entityAdd(ubicacion, tipoConexion);
                //Afectar la BD FB si estan activas
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) &&
                    UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_UBICACIONES))
                {
                    repositorioUbicacion.entityAdd(ubicacion, TipoConexion.Nube);
                }
            }
            else
            {
                resultado = repositorioUbicacion.entityUpdate(ubicacion, tipoConexion);
                //Afectar la BD FB si estan activas
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) &&
                    UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_UBICACIONES))
                {
                    repositorioUbicacion.entityUpdate(ubicacion, TipoConexion.Nube);
                }
            }
            // A movement record is written only for a positive result, and it is tagged with that
            // id. ubicacion.movimientoSucursal must be non-null here or this throws.
            if (resultado > 0)
            {
                ubicacion.movimientoSucursal.idEntidad = resultado;
                new MovimientoSucursalModelo().guardar(ubicacion.movimientoSucursal);
            }
            return resultado;
        }

        ///<summary>
        /// Me busca la ubicacion por su ID
        ///</summary>
        public Ubicacion ubicacionPorId(long idUbicacion)
        {
            return repositorioUbicacion.ubicacionPorId(idUbicacion, tipoConexion);
        }

        /// <summary>
        /// Metodo que actualiza o crea la ubicacion 
        /// </summary>
        public void guardaMigradoDescargado(Ubicacion ubicacion, TipoMovimiento tipoMovimiento)
        {
            // Alta inserts only when the id is not already present, so repeating the same download
            // does not add it twice. Every other movement type updates.
            if (tipoMovimiento.Equals(TipoMovimiento.Alta))
            {
                if (!validaExistente(ubicacion.idUbicacion))
                {
                    repositorioUbicacion.entityAdd(ubicacion, tipoConexion);
                }
            }
            else
            {
                repositorioUbicacion.entityUpdate(ubicacion, tipoConexion);
            }
            MovimientoSucursalModelo cm = new MovimientoSucursalModelo();
            // A movement still pending sync is recorded locally, and any other status goes to the
            // cloud. A new model is used, so this instance's tipoConexion stays unchanged.
            cm.tipoConexion = (ubicacion.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ? TipoConexion.Local : TipoConexion.Nube;
            cm.guardar(ubicacion.movimientoSucursal);
        }

        /// <summary>
        /// Metodo para validar que el ID General ya existe 
        /// </summary>
        private bool validaExistente(long idUbicacion)
        {
            // Checks existence on this model's tipoConexion, the same connection the insert
            // targets.
            Ubicacion ubicacion = repositorioUbicacion.ubicacionPorId(idUbicacion, tipoConexion);
            return ubicacion != null ? true : false;
        }

        ///<summary>
        /// Método que determina si existe un registro con la misma clave
        ///</summary>
        public bool validarClaveExistente(string claveUbicacion, long idSucursal)
        {
            return repositorioUbicacion.validarClaveExistente(claveUbicacion, idSucursal, tipoConexion);
        }
    }
}
