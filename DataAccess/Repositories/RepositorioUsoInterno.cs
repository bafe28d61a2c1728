using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioUsoInterno : IRepositorioUsoInterno
    {
        public UsoInterno buscar(int consecutivo, TipoUsoInterno tipo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int cancelarUsoInterno(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(UsoInterno usoInterno, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
