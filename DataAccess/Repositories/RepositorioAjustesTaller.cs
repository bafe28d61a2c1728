using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioAjustesTaller : IRepositorioAjustesTaller
    {
        public int guardarMovimientosEnTaller(OrdenTallerEnTaller tallerEnTaller, OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosEnTaller(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMovimientosOrdenSurtida(Orden orden, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
