/*
 * Repository contract for Area with catalog and full listings, add and update returning long,
 * employee area lookup, and an agregarQuitarArea call taking an eliminar flag. catalogo and
 * entityList take no TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioArea
    {
        int agregarQuitarArea(bool eliminar, long idEmpleado, long idArea, bool vieneDeEmpleado, TipoConexion tipoConexion);
        IEnumerable<CatalogoArea> catalogo(bool esCombo);
        IEnumerable<CatalogoArea> empleadoAreas(long idEmpleado, bool esCombo, bool soloAsignadas, TipoConexion tipoConexion);
        long entityAdd(Area area, TipoConexion tipoConexion);
        IEnumerable<Area> entityList();
        long entityUpdate(Area area, TipoConexion tipoConexion);
    }
}
