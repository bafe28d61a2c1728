/*
 * Moves portal invoice schedules between connections. buscarProgramacion and productosProgramacion
 * read schedules and their Contpaqi products from the remote side. guardarProgramacion copies the
 * schedules that are missing into the local FacturaPortal table, and procesarInformacionElemento
 * later rewrites a local schedule together with its product lines. Most statements take their
 * parameters from the schedule object, so its idFacturaPortal must be set before these calls.
 */
using Common.Contpaqi;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioPortalFacturas : RepositorioBase, IRepositorioPortalFacturas
    {
        public bool actualizarComentarios(PortalFacturas programacion, TipoConexion local)
        {
            // True when at least one row changed; an unknown idFacturaPortal gives false.
            return ejecutar("UPDATE FacturaPortal SET comentarios = @comentarios WHERE idFacturaPortal = @idFacturaPortal", programacion, local) > 0;
        }

        public List<PortalFacturas> buscarProgramacion(long idSucursal, EstatusCfdi estatus, TipoConexion remota)
        {
            // The enum is cast to int so the parameter compares against the numeric estatus
            // column.
            return leer<PortalFacturas>("SELECT * FROM FacturaPortal WHERE idSucursal = @idSucursal AND estatus = @estatus ORDER BY idFacturaPortal",
                new { idSucursal, estatus = (int)estatus }, remota);
        }

        /// <summary>
        /// Baja a la base local las programaciones del portal (con su mismo id) que aún no tiene, con la serie de la configuración.
        /// </summary>
        public List<PortalFacturas> guardarProgramacion(List<PortalFacturas> listaProgramacion, ConfiguracionContpaqi configuracion, TipoConexion local)
        {
            foreach (var programacion in listaProgramacion)
            {
                // The serie is stamped on every schedule, including ones already stored locally,
                // so the returned list always carries the configured serie.
                programacion.serie = configuracion.serie;
                // The existence check by id means a schedule downloaded more than once is inserted
                // only once.
                if (primero<int>("SELECT COUNT(*) FROM FacturaPortal WHERE idFacturaPortal = @idFacturaPortal", programacion, local) == 0)
                    agregar(programacion, local, "FacturaPortal");
            }
            return listaProgramacion;
        }

        public PortalFacturas procesarInformacionElemento(PortalFacturas programacion, List<ProductoContpaqi> productosContpaqi, TipoConexion local)
        {
            actualizar(programacion, local, "FacturaPortal");
            // Product lines are replaced as a whole: the old rows for this schedule are deleted
            // before the new list is inserted, so an empty list leaves the schedule with no
            // products.
            ejecutar("DELETE FROM ProductoContpaqi WHERE idFacturaPortal = @idFacturaPortal", programacion, local);
            foreach (var producto in productosContpaqi)
                agregar(producto, local);
            return programacion;
        }

        public List<ProductoContpaqi> productosProgramacion(PortalFacturas programacion, TipoConexion remota)
        {
            return leer<ProductoContpaqi>("SELECT * FROM ProductoContpaqi WHERE idFacturaPortal = @idFacturaPortal", programacion, remota);
        }
    }
}
