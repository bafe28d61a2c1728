/*
 * Stores and reads employee acquisitions: insert and update go through the reflective helpers of
 * RepositorioBase, and lookups map rows back onto AdquisicionEmpleado.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioAdquisicionEmpleado : RepositorioBase, IRepositorioAdquisicionEmpleado
    {
        public AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado, TipoConexion tipoConexion)
        {
            return leerPrimero<AdquisicionEmpleado>("SELECT * FROM AdquisicionEmpleado WHERE idAdquisicionEmpleado = @idAdquisicionEmpleado",
                new { idAdquisicionEmpleado }, tipoConexion);
        }

        public long entityAdd(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            return agregar(adquisicionEmpleado, tipoConexion);
        }

        public long entityUpdate(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            // Returns the id, or 0 when no row has that id.
            return actualizar(adquisicionEmpleado, tipoConexion);
        }

        public IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion, TipoConexion tipoConexion)
        {
            // An idEmpleado of 0 turns off the employee filter, listing that status for all
            // employees, oldest fechaAdquisicion first; the enum is bound as its int.
            return leer<AdquisicionEmpleado>("SELECT * FROM AdquisicionEmpleado WHERE (@idEmpleado = 0 OR idEmpleado = @idEmpleado) AND estatus = @estatus ORDER BY fechaAdquisicion",
                new { idEmpleado, estatus = (int)estatusAdquisicion }, tipoConexion);
        }
    }
}
