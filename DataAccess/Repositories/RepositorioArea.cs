/*
 * Maintains areas and the EmpleadoArea links between employees and areas; catalog queries return
 * CatalogoArea lists that combo can prefix with a SELECCIONE entry for drop-downs.
 */
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioArea : RepositorioBase, IRepositorioArea
    {
        public int agregarQuitarArea(bool eliminar, long idEmpleado, long idArea, bool vieneDeEmpleado, TipoConexion tipoConexion)
        {
            // From the employee side, removal first clears every area of that employee, then the
            // statement below inserts the given area, leaving only that area linked.
            if (vieneDeEmpleado && eliminar)
                ejecutar("DELETE FROM EmpleadoArea WHERE idEmpleado = @idEmpleado", new { idEmpleado }, tipoConexion);
            // Without vieneDeEmpleado, eliminar deletes one link; any call with eliminar false
            // inserts one. The result counts the rows of this last statement only.
            return ejecutar(eliminar && !vieneDeEmpleado ? "DELETE FROM EmpleadoArea WHERE idEmpleado = @idEmpleado AND idArea = @idArea"
                : "INSERT INTO EmpleadoArea (idEmpleado, idArea) VALUES (@idEmpleado, @idArea)", new { idEmpleado, idArea }, tipoConexion);
        }

        public IEnumerable<CatalogoArea> catalogo(bool esCombo)
        {
            return combo(consultar<CatalogoArea>("SELECT idArea, descripcion FROM Area ORDER BY descripcion"), esCombo);
        }

        public IEnumerable<CatalogoArea> empleadoAreas(long idEmpleado, bool esCombo, bool soloAsignadas, TipoConexion tipoConexion)
        {
            // The LEFT JOIN keeps every area, with asignada true where this employee holds it;
            // soloAsignadas drops the rest.
            return combo(consultar<CatalogoArea>("SELECT a.idArea, a.descripcion, ea.idEmpleado IS NOT NULL AS asignada FROM Area a"
                + " LEFT JOIN EmpleadoArea ea ON ea.idArea = a.idArea AND ea.idEmpleado = @idEmpleado"
                + (soloAsignadas ? " WHERE ea.idEmpleado IS NOT NULL" : "") + " ORDER BY a.descripcion", new { idEmpleado }, tipoConexion), esCombo);
        }

        public long entityAdd(Area area, TipoConexion tipoConexion)
        {
            return agregar(area, tipoConexion);
        }

        public IEnumerable<Area> entityList()
        {
            return leer<Area>("SELECT * FROM Area ORDER BY descripcion");
        }

        public long entityUpdate(Area area, TipoConexion tipoConexion)
        {
            return actualizar(area, tipoConexion);
        }

        static List<CatalogoArea> combo(List<CatalogoArea> lista, bool esCombo)
        {
            // The entry is added at index 0 of the list passed in, with only its description set.
            if (esCombo)
                lista.Insert(0, new CatalogoArea { descripcion = "SELECCIONE" });
            return lista;
        }
    }
}
