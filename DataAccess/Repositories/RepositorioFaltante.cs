using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Data;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioFaltante : IRepositorioFaltante
    {
        public long entityAdd(Faltante faltante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Faltante> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Faltante faltante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DataTable listaFaltantes(string estatus, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarExistente(Faltante faltante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
