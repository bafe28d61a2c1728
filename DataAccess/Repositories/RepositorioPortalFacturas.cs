using Common.Contpaqi;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPortalFacturas : IRepositorioPortalFacturas
    {
        public bool actualizarComentarios(PortalFacturas programacion, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public List<PortalFacturas> buscarProgramacion(long idSucursal, EstatusCfdi estatus, TipoConexion remota)
        {
            throw new System.NotImplementedException();
        }

        public List<PortalFacturas> guardarProgramacion(List<PortalFacturas> listaProgramacion, ConfiguracionContpaqi configuracion, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public PortalFacturas procesarInformacionElemento(PortalFacturas programacion, List<ProductoContpaqi> productosContpaqi, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public List<ProductoContpaqi> productosProgramacion(PortalFacturas programacion, TipoConexion remota)
        {
            throw new System.NotImplementedException();
        }
    }
}
