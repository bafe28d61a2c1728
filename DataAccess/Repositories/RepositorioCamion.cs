/*
 * Data access for trucks, their assigned spare parts and their service history. A part assignment
 * is identified by truck and part together through the shared filter, and the truck catalog can be
 * shaped for a combo box.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCamion : RepositorioBase, IRepositorioCamion
    {
        /// <summary>
        /// Shared by the update, delete and existence check, so all three bind idCamion and
        /// idRefaccion from the CamionRefaccion passed in.
        /// </summary>
        const string filtroRefaccion = " WHERE idCamion = @idCamion AND idRefaccion = @idRefaccion";

        public long entityAdd(Camion camion, TipoConexion tipoConexion)
        {
            return agregar(camion, tipoConexion);
        }

        public long entityUpdate(Camion camion, TipoConexion tipoConexion)
        {
            return actualizar(camion, tipoConexion);
        }

        public Camion camionPorId(long idCamion, TipoConexion tipoConexion)
        {
            return leerPrimero<Camion>("SELECT * FROM Camion WHERE idCamion = @idCamion", new { idCamion }, tipoConexion);
        }

        public bool buscarCamionPorCodigo(string codigoInterno, TipoConexion tipoConexion)
        {
            // True when at least one truck already uses the internal code.
            return primero<long>("SELECT COUNT(*) FROM Camion WHERE codigoInterno = @codigoInterno", new { codigoInterno }, tipoConexion) > 0;
        }

        public IEnumerable<CatalogoCamion> catalogo(TipoConexion tipoConexion)
        {
            return catalogo(false, tipoConexion);
        }

        public IEnumerable<CatalogoCamion> catalogo(bool esCombo, TipoConexion tipoConexion)
        {
            // For a combo, only active trucks are listed; both forms are ordered by description.
            var lista = consultar<CatalogoCamion>("SELECT idCamion, codigoInterno, descripcion, placas FROM Camion"
                + (esCombo ? " WHERE activo = 1" : "") + " ORDER BY descripcion", null, tipoConexion);
            if (esCombo)
                lista.Insert(0, new CatalogoCamion { descripcion = "SELECCIONE" });
            return lista;
        }

        public List<CamionRefaccion> refaccionesCamion(long idCamion, TipoConexion tipoConexion)
        {
            // Joins Refaccion to add each part's code and description, ordered by code.
            return consultar<CamionRefaccion>("SELECT cr.*, r.codigo, r.descripcion FROM CamionRefaccion cr JOIN Refaccion r ON r.idRefaccion = cr.idRefaccion"
                + " WHERE cr.idCamion = @idCamion ORDER BY r.codigo", new { idCamion }, tipoConexion);
        }

        public int guardarCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            // Reduces the new key to 1 when it is positive and to 0 otherwise.
            return agregar(camionRefaccion, tipoConexion) > 0 ? 1 : 0;
        }

        public int actualizarCantidadCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            // Only cantidad changes; a truck-part pair that is not present updates zero rows.
            return ejecutar("UPDATE CamionRefaccion SET cantidad = @cantidad" + filtroRefaccion, camionRefaccion, tipoConexion);
        }

        public int eliminarCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM CamionRefaccion" + filtroRefaccion, camionRefaccion, tipoConexion);
        }

        public bool existeCamionRefaccion(CamionRefaccion camionRefaccion, TipoConexion tipoConexion)
        {
            return primero<long>("SELECT COUNT(*) FROM CamionRefaccion" + filtroRefaccion, camionRefaccion, tipoConexion) > 0;
        }

        public List<CamionServicio> serviciosCamion(long idCamion, TipoConexion tipoConexion)
        {
            // Most recent date first; services on the same date are ordered by descending key.
            return consultar<CamionServicio>("SELECT * FROM ServicioCamion WHERE idCamion = @idCamion ORDER BY fecha DESC, idServicioCamion DESC", new { idCamion }, tipoConexion);
        }

        public long guardarServicioCamion(CamionServicio camionServicio, TipoConexion tipoConexion)
        {
            // Passes the table name ServicioCamion because it differs from the type name
            // CamionServicio; the update does the same.
            return agregar(camionServicio, tipoConexion, "ServicioCamion");
        }

        public long actualizarServicioCamion(CamionServicio camionServicio, TipoConexion tipoConexion)
        {
            return actualizar(camionServicio, tipoConexion, "ServicioCamion");
        }

        public CamionServicio obtenerServicioCamion(long idServicioCamion, TipoConexion tipoConexion)
        {
            return primero<CamionServicio>("SELECT * FROM ServicioCamion WHERE idServicioCamion = @idServicioCamion", new { idServicioCamion }, tipoConexion);
        }
    }
}
