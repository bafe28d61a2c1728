/*
 * Declares the Empleado repository: lookups by code and by id, catalogs by sucursal or puesto,
 * status changes, add and update, and two code-related string queries. Every member takes a
 * TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioEmpleado
    {
        Empleado buscarEmpleadoPorCodigo(string codigoInterno, TipoConexion tipoConexion);
        bool cambiarEstatusEmpleado(long idEmpleado, EstatusEmpleado estatus, TipoConexion tipoConexion);
        IEnumerable<CatalogoEmpleado> catalogo(long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Overload for a single Puesto; the next takes a List&lt;int&gt; of puestos. Both return
        /// CatalogoChofer rows.
        /// </summary>
        IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo, TipoConexion tipoConexion);
        IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo, TipoConexion tipoConexion);
        Empleado empleadoPorId(long idEmpleado, TipoConexion tipoConexion);
        long entityAdd(Empleado empleado, TipoConexion tipoConexion);
        long entityUpdate(Empleado empleado, TipoConexion tipoConexion);
        /// <summary>
        /// The connection parameters here and in obtenerCodigoEmpleado are named lOCAL and
        /// iNTERNET; both are ordinary TipoConexion arguments.
        /// </summary>
        string obtenerBuscarClavePersonal(string clavePersonal, TipoConexion lOCAL);
        string obtenerCodigoEmpleado(TipoConexion iNTERNET);
    }
}
