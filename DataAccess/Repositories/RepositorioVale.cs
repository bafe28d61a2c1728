using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioVale : IRepositorioVale
    {
        public Vale buscar(Vale vale, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Vale buscarPorReferencia(string referencia, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Vale vale, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Vale vale, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Vale valePorId(long idVale, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarValeExistente(long idOrigen, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Vale validarValeExistente(long idOrigen, OrigenMovimientoFinanciero origen, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
