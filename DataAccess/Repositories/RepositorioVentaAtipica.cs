using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioVentaAtipica : IRepositorioVentaAtipica
    {
        public long entityAdd(VentaAtipica ventaAtipica, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public VentaAtipica validarVentaAtipicaExistente(long idElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
