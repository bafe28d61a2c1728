/*
 * Reads and saves employees and builds employee catalogs. Catalog queries join Persona under the
 * alias p so the shared nombre expression can build full names. The class also works out the next
 * numeric employee code and looks up a code by clavePersonal.
 */
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioEmpleado : RepositorioBase, IRepositorioEmpleado
    {
        /// <summary>
        /// Needs Persona aliased as p in any query it is spliced into.
        /// </summary>
        const string nombre = "CONCAT_WS(' ', p.nombre, p.apellidoPaterno, p.apellidoMaterno) AS nombre";

        public Empleado buscarEmpleadoPorCodigo(string codigoInterno, TipoConexion tipoConexion)
        {
            return leerPrimero<Empleado>("SELECT * FROM Empleado WHERE codigo = @codigoInterno", new { codigoInterno }, tipoConexion);
        }

        public bool cambiarEstatusEmpleado(long idEmpleado, EstatusEmpleado estatus, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE Empleado SET estatus = @estatus WHERE idEmpleado = @idEmpleado", new { idEmpleado, estatus = (int)estatus }, tipoConexion) > 0;
        }

        public IEnumerable<CatalogoEmpleado> catalogo(long idSucursal, TipoConexion tipoConexion)
        {
            return consultar<CatalogoEmpleado>("SELECT e.idEmpleado, e.codigo, " + nombre + " FROM Empleado e LEFT JOIN Persona p ON p.idPersona = e.idPersona"
                + " WHERE e.idSucursal = @idSucursal ORDER BY e.codigo", new { idSucursal }, tipoConexion);
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo, TipoConexion tipoConexion)
        {
            // Wraps the single puesto's id, cast to int, in a list and reuses the list overload.
            return catalogoEmpleadosPorPuesto(new List<int> { (int)puesto.idPuesto }, esCombo, tipoConexion);
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo, TipoConexion tipoConexion)
        {
            // Keeps only employees in the Alta status; ORDER BY nombre sorts by the built full
            // name.
            var lista = consultar<CatalogoChofer>("SELECT e.idEmpleado, " + nombre + " FROM Empleado e LEFT JOIN Persona p ON p.idPersona = e.idPersona"
                + " WHERE e.idPuesto IN @puestos AND e.estatus = @alta ORDER BY nombre", new { puestos, alta = (int)EstatusEmpleado.Alta }, tipoConexion);
            // The SELECCIONE placeholder, with default field values, is inserted first after
            // sorting.
            if (esCombo)
                lista.Insert(0, new CatalogoChofer { nombre = "SELECCIONE" });
            return lista;
        }

        public Empleado empleadoPorId(long idEmpleado, TipoConexion tipoConexion)
        {
            return leerPrimero<Empleado>("SELECT * FROM Empleado WHERE idEmpleado = @idEmpleado", new { idEmpleado }, tipoConexion);
        }

        public long entityAdd(Empleado empleado, TipoConexion tipoConexion)
        {
            return agregar(empleado, tipoConexion);
        }

        public long entityUpdate(Empleado empleado, TipoConexion tipoConexion)
        {
            return actualizar(empleado, tipoConexion);
        }

        public string obtenerBuscarClavePersonal(string clavePersonal, TipoConexion tipoConexion)
        {
            // Returns the codigo, not the clave, of the matching employee.
            return primero<string>("SELECT codigo FROM Empleado WHERE clavePersonal = @clavePersonal", new { clavePersonal }, tipoConexion);
        }

        public string obtenerCodigoEmpleado(TipoConexion tipoConexion)
        {
            // The cast makes the maximum numeric, so codes "9" and "10" give 11, where a text
            // maximum would pick "9"; an empty table gives 1. The number is returned as a string.
            return primero<long>("SELECT IFNULL(MAX(CAST(codigo AS UNSIGNED)), 0) + 1 FROM Empleado", null, tipoConexion).ToString();
        }
    }
}
