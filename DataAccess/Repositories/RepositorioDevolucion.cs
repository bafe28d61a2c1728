using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Data;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioDevolucion : IRepositorioDevolucion
    {
        public Devolucion buscar(DevolucionDTO devolucionDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long cambiarEstatusFinanciero(Devolucion devolucion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DevolucionDTO cancelar(Devolucion devolucion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DataTable cantidadDevueltaProducto(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool existeDevolucion(ElementoDevolucion elemento, long idElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DevolucionDTO guardar(Devolucion devolucion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
