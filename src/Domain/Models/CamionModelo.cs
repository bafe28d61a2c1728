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
    /// <summary>
    /// Clase CamionModelo
    /// </summary>
    public class CamionModelo : ModoConexion
    {
        #region Atributos
        /// <summary>
        /// One repository instance serves both the local store and CLOUD; every call passes in the
        /// connection it should use.
        /// </summary>
        private IRepositorioCamion repositorioCamion;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor vacío
        /// </summary>
        public CamionModelo()
        {
            // tipoConexion is not set here, so it keeps the enum's default value until the caller
            // assigns it.
            this.repositorioCamion = new RepositorioCamion();
        }
        #endregion

        #region Metodos

        /// <summary>
        /// GuardaGrupo
        /// </summary>
        /// <param name="camion"></param>
        /// <returns></returns>
        public long guardar(Camion camion)
        {
            // Stays 0 unless the saved id comes back positive, so callers can treat 0 as "not
            // saved".
            long resultado = 0;
            // An id of 0 marks a new truck; any other value is treated as an existing one and
            // updated.
            if (camion.idCamion == 0)
            {
                // The instance connection is written first, and its generated id is the one kept
                // on the entity.
                camion.idCamion = this.repositorioCamion.entityAdd(camion, this.tipoConexion);
                // Copies to CLOUD only when both parameters are in the login cache. The id
                // returned by the cloud insert is discarded; camion already carries the id from
                // the first insert when it is sent.
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CAMIONES))
                {
                    this.repositorioCamion.entityAdd(camion, TipoConexion.CLOUD);
                }
            }
            else
            {
                // idCamion is overwritten with whatever entityUpdate returns, and that value also
                // decides resultado below.
                camion.idCamion = this.repositorioCamion.entityUpdate(camion, this.tipoConexion);
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_CAMIONES))
                {
                    this.repositorioCamion.entityUpdate(camion, TipoConexion.CLOUD);
                }
            }

            // Runs on both branches and before the positive-id check, so the branch movement is
            // saved with whatever id came back. camion.movimientoSucursal must not be null.
            camion.movimientoSucursal.idEntidad = camion.idCamion;
            new MovimientoSucursalModelo().guardar(camion.movimientoSucursal);

            if (camion.idCamion > 0)
            {
                resultado = camion.idCamion;
            }
            return resultado;
        }

        /// <summary>
        /// Obtiene el catalogo de la entidad
        /// </summary>>
        /// <returns></returns>
        public IEnumerable<CatalogoCamion> catalogo()
        {
            return this.repositorioCamion.catalogo(this.tipoConexion);
        }

        /// <summary>
        /// Obtiene el catalogo de la entidad
        /// </summary>
        /// <param name="esCombo">si es combo</param>
        /// <returns></returns>
        public IEnumerable<CatalogoCamion> catalogo(bool esCombo)
        {
            return this.repositorioCamion.catalogo(esCombo, this.tipoConexion);
        }

        /// <summary>
        /// Obtiene Camion Por Id
        /// </summary>
        /// <param name="idCamion">id</param>
        /// <returns></returns>
        public Camion camionPorId(long idCamion)
        {
            return this.repositorioCamion.camionPorId(idCamion, this.tipoConexion);
        }

        // <summary>
        /// Descargar datos Migrados de la Nube a la local
        /// </summary>
        /// <param name="camion">Informacion del camion</param>
        /// <param name="tipoMovimiento">tipo del movimiento</param>
        public void guardaMigradoDescargado(Camion camion, TipoMovimiento tipoMovimiento)
        {
            // An INSERTADO movement is inserted only if the id is not already on this connection,
            // so downloading the same record twice does not duplicate it. Every other movement
            // type updates.
            if (tipoMovimiento.Equals(TipoMovimiento.INSERTADO))
            {
                if (!(this.validaExistente(camion.idCamion)))
                {
                    this.repositorioCamion.entityAdd(camion, this.tipoConexion);
                }
            }
            else
            {
                this.repositorioCamion.entityUpdate(camion, this.tipoConexion);
            }

            // A movement still pending sync (ESTATUS_POR_SINCRONIZAR) is recorded on LOCAL; any
            // other status goes to CLOUD.
            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo
            {
                tipoConexion = camion.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.LOCAL : TipoConexion.CLOUD
            };
            movimientoSucursalModelo.guardar(camion.movimientoSucursal);
        }

        /// <summary>
        /// True when camionPorId finds the id on the instance connection; a null result means it is
        /// absent.
        /// </summary>
        private bool validaExistente(long idCamion)
        {
            Camion camion = this.repositorioCamion.camionPorId(idCamion, this.tipoConexion);
            if (camion == null)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Valida si existe un camion con el código interno.
        /// </summary>
        /// <param name="codigoInterno">Código interno del camion a validar</param>
        /// <returns>True si existe ya un camión con el mismo codigo interno, false en caso contrario.</returns>
        public bool buscarCamionPorCodigo(string codigoInterno)
        {
            return this.repositorioCamion.buscarCamionPorCodigo(codigoInterno, this.tipoConexion);
        }


        /// <summary>
        /// Obtiene las refacciones de un camión.
        /// </summary>
        /// <param name="idCamion">El identificador del camión a obtener sus refacciones.</param>
        /// <returns>La entidad que contiene toda la información requerida.</returns>
        public List<CamionRefaccion> refaccionesCamion(long idCamion)
        {
            return this.repositorioCamion.refaccionesCamion(idCamion, this.tipoConexion);
        }

        /// <summary>
        /// Guarda una refacción a un camión.
        /// </summary>
        /// <param name="camionRefaccion">La entidad que contiene toda la información de la refacción del camión a guardar.</param>
        /// <returns>El número de elementos guardados.</returns>
        public int guardarRefaccionCamion(CamionRefaccion camionRefaccion)
        {
            return this.repositorioCamion.guardarCamionRefaccion(camionRefaccion, this.tipoConexion);
        }

        /// <summary>
        /// Actualiza la cantidad a una refacción de un camión.
        /// </summary>
        /// <param name="camionRefaccion">La entidad que contiene toda la información de la refacción del camión a actualizar.</param>
        /// <returns>El número de elementos actualizados.</returns>
        public int actualizarCantidadCamionRefaccion(CamionRefaccion camionRefaccion)
        {
            return this.repositorioCamion.actualizarCantidadCamionRefaccion(camionRefaccion, this.tipoConexion);
        }

        /// <summary>
        /// Elimina una refacción de un camión.
        /// </summary>
        /// <param name="camionRefaccion">La entidad que contiene toda la información de la refacción del camión a eliminar.</param>
        /// <returns>El número de elementos eliminados.</returns>
        public int eliminarCamionRefaccion(CamionRefaccion camionRefaccion)
        {
            return this.repositorioCamion.eliminarCamionRefaccion(camionRefaccion, this.tipoConexion);
        }

        /// <summary>
        /// Valida si ya existe una refacción a un camión.
        /// </summary>
        /// <param name="camionRefaccion">La entidad que contiene toda la información de la refacción del camión a validar.</param>
        /// <returns>Verdadero si existe la refacción, falso en caso contrario.</returns>
        public bool existeCamionRefaccion(CamionRefaccion camionRefaccion)
        {
            return this.repositorioCamion.existeCamionRefaccion(camionRefaccion, this.tipoConexion);
        }

        #endregion
        #region METODOS SERVICIOS

        /// <summary>
        /// Obtiene los servicios de un camión.
        /// </summary>
        /// <param name="idCamion">El identificador del camión a obtener sus servicios.</param>
        /// <returns>La entidad que contiene toda la información requerida.</returns>
        public List<CamionServicio> serviciosCamion(long idCamion)
        {
            return this.repositorioCamion.serviciosCamion(idCamion, this.tipoConexion);
        }

        /// <summary>
        /// Se guarda el servicio a un camión.
        /// </summary>
        /// <param name="camionServicio">Entidad con la información del servicio del camión</param>
        /// <returns>Se devuelve el ID de CAMIONSERVICIO generado al guardar el servicio.</returns>
        public long guardarServicioCamion(CamionServicio camionServicio)
        {
            // An id of 0 means new and is inserted; any other id is updated. Whatever the
            // repository returns is passed back unchanged.
            if (camionServicio.idServicioCamion == 0)
            {
                return this.repositorioCamion.guardarServicioCamion(camionServicio, this.tipoConexion);
            }
            else
            {
                return this.repositorioCamion.actualizarServicioCamion(camionServicio, this.tipoConexion);
            }

        }

        /// <summary>
        /// Se Obtiene el servicio de un camión
        /// </summary>
        /// <param name="idServicioCamion">ID del servicio.</param>
        /// <returns>Entidad con la información del servicio del camión</returns>
        public CamionServicio obtenerServicioCamion(long idServicioCamion)
        {
            return this.repositorioCamion.obtenerServicioCamion(idServicioCamion, this.tipoConexion);
        }

        #endregion
    }
}
