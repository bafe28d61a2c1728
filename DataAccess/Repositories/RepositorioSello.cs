using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioSello : IRepositorioSello
    {
        public List<EstructuraSucursal> filtroEstructuraSucursal(string filtro, string codigoPrincipal)
        {
            throw new System.NotImplementedException();
        }

        public EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal)
        {
            throw new System.NotImplementedException();
        }

        public List<EstructuraCarpetas> obtenerEstructura(string nivelPadre)
        {
            throw new System.NotImplementedException();
        }

        public List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal, string padre)
        {
            throw new System.NotImplementedException();
        }

        public EstructuraSucursal obtenerEstructuraSucursal(string codigo)
        {
            throw new System.NotImplementedException();
        }
    }
}
