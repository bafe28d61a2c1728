/*
 * Passes area requests to an area repository created in the constructor, adding one rule of its
 * own: guardar picks insert or update by whether the area's id is zero. Calls that take a
 * connection use the tipoConexion inherited from ModoConexion, while both catalogo overloads pass
 * none.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class AreaModelo : ModoConexion
    {
        /// <summary>
        /// Variable que hace referencia a los métodos relacionados con la entidad área
        /// </summary>
        private IRepositorioArea repositorioArea;
        public AreaModelo()
        {
            this.repositorioArea = new RepositorioArea();
        }

        public IEnumerable<Area> catalogo()
        {
            return repositorioArea.entityList();
        }
        public IEnumerable<CatalogoArea> catalogo(bool esCombo)
        {
            return repositorioArea.catalogo(esCombo);
        }

        public long guardar(Area area)
        {
            long resultado = 0;

            // An id of 0 means the area is not stored yet, so it is inserted; any other id updates
            // that row, and the repository's result is returned unchanged.
            if (area.idArea == 0)
                resultado = repositorioArea.entityAdd(area, tipoConexion);
            else
                resultado = repositorioArea.entityUpdate(area, tipoConexion);

            return resultado;
        }

        public IEnumerable<CatalogoArea> empleadoAreas(long idEmpleado, bool esCombo, bool soloAsignadas)
        {
            return repositorioArea.empleadoAreas(idEmpleado, esCombo, soloAsignadas, tipoConexion);
        }

        public int agregarQuitarArea(bool eliminar, long idEmpleado, long idArea, bool vieneDeEmpleado = true)
        {
            return repositorioArea.agregarQuitarArea(eliminar, idEmpleado, idArea, vieneDeEmpleado, tipoConexion);
        }
    }
}
