/*
 * Declares the repository contract for Camion records and their CamionRefaccion and CamionServicio
 * children. Every member takes a TipoConexion, so each call picks its connection. Children are
 * keyed by idCamion (refaccionesCamion, serviciosCamion) or by their own ids, and
 * existeCamionRefaccion lets a caller check before guardarCamionRefaccion or
 * actualizarCantidadCamionRefaccion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCamion
    {
        int actualizarCantidadCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion);
        long actualizarServicioCamion(CamionServicio camionServicio, TipoConexion tipoConexion);
        /// <summary>
        /// Answers with a bool for a codigoInterno string instead of returning the Camion.
        /// </summary>
        bool buscarCamionPorCodigo(string codigoInterno, TipoConexion tipoConexion);
        Camion camionPorId(long idCamion, TipoConexion tipoConexion);
        IEnumerable<CatalogoCamion> catalogo(TipoConexion tipoConexion);
        /// <summary>
        /// This overload adds an esCombo flag; the other catalogo overload takes only the
        /// connection.
        /// </summary>
        IEnumerable<CatalogoCamion> catalogo(bool esCombo, TipoConexion tipoConexion);
        int eliminarCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion);
        long entityAdd(Camion camion, TipoConexion tipoConexion);
        long entityUpdate(Camion camion, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a full CamionRefaccion and returns a bool, so a caller can test for a record
        /// before choosing between the guardar and actualizar members.
        /// </summary>
        bool existeCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion);
        int guardarCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion);
        /// <summary>
        /// guardarServicioCamion and actualizarServicioCamion both return a long, while the
        /// CamionRefaccion writes return an int.
        /// </summary>
        long guardarServicioCamion(CamionServicio camionServicio, TipoConexion tipoConexion);
        CamionServicio obtenerServicioCamion(long idServicioCamion, TipoConexion tipoConexion);
        List<CamionRefaccion> refaccionesCamion(long idCamion, TipoConexion tipoConexion);
        List<CamionServicio> serviciosCamion(long idCamion, TipoConexion tipoConexion);
    }
}
