/*
 * Repository contract for AdquisicionEmpleado with lookup by id, add and update returning long,
 * and a list filtered by employee id and EstatusAdquisicion. Every member takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioAdquisicionEmpleado
    {
        AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado, TipoConexion tipoConexion);
        long entityAdd(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion);
        long entityUpdate(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion);
        IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion, TipoConexion tipoConexion);
    }
}
