using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioArea : IRepositorioArea
    {
        public int agregarQuitarArea(bool eliminar, long idEmpleado, long idArea, bool vieneDeEmpleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoArea> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoArea> empleadoAreas(long idEmpleado, bool esCombo, bool soloAsignadas, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Area area, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Area> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Area area, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
