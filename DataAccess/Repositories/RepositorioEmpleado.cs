using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioEmpleado : IRepositorioEmpleado
    {
        public Empleado buscarEmpleadoPorCodigo(string codigoInterno, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool cambiarEstatusEmpleado(long idEmpleado, EstatusEmpleado estatus, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoEmpleado> catalogo(long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Empleado empleadoPorId(long idEmpleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Empleado empleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Empleado empleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public string obtenerBuscarClavePersonal(string clavePersonal, TipoConexion lOCAL)
        {
            throw new System.NotImplementedException();
        }

        public string obtenerCodigoEmpleado(TipoConexion iNTERNET)
        {
            throw new System.NotImplementedException();
        }
    }
}
